using UnityEngine;

public class GetOils : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// The count is static, so it is reset when each scene starts.
		GlobalBike.OilsGets = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag == "Player"){
			Debug.Log("Oil Got +30 sec!");
			EventManager.CastOilGet();
			GlobalBike.OilsGets++;
			// Destroys the parent, so the whole pickup disappears.
			Destroy(gameObject.transform.parent.gameObject);
            // Vibration is on unless the preference is set to something other than 1.
            if(PlayerPrefs.GetInt("Vibration", 1) == 1){
			    Handheld.Vibrate();
            }
		}
	}
}
