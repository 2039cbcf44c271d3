using UnityEngine;

public partial class Sensors : MonoBehaviour {
	public dir Position;		//which side of the plane this sensor watches
}
