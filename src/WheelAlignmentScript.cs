using UnityEngine;

[System.Serializable]
public class WheelAlignmentScript : trailerWheelAlignment
{
}
