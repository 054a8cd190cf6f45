// Stand-ins for the third-party assets that the scripts use, which no registry serves:
// UIMiniMapOnGUI and NJGMapItem from the minimap asset, TrafficSystemVehicle from the traffic asset.
// Plain MonoBehaviours with only the members that the scripts use; they draw no map and drive no traffic.
using UnityEngine;

public class UIMiniMapOnGUI : MonoBehaviour
{
	public Transform target;
}

public class NJGMapItem : MonoBehaviour {}

public class TrafficSystemVehicle : MonoBehaviour {}
