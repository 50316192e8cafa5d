// Stand-in for the bike's physics controller, which Unity's physics drives: it holds the values the
// race scripts read. Whoever plays the host sets them.
using UnityEngine;

public class BikeControl : MonoBehaviour {
	public float speed;
	public float motorRPM;
	public int currentGear;
	// 0 to 100
	public float powerShift;
}
