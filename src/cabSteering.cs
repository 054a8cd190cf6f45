using UnityEngine;

[System.Serializable]
public class cabSteering : wheelBoardAlignment
{
}
