using UnityEngine;

public class GuiInfo : MonoBehaviour {
	
	public UILabel Speed;
	public UILabel RPM;
	public UILabel Gear;
	public UISprite NitroBar;
	public BikeControl bkScript;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Convert.ToInt32 rounds to the nearest integer, with halves going to even.
		Speed.text = System.Convert.ToInt32(bkScript.speed).ToString();
		RPM.text = System.Convert.ToInt32(bkScript.motorRPM).ToString();
		Gear.text = bkScript.currentGear.ToString();
		// powerShift is read as 0 to 100 and scaled to the 0 to 1 range that fillAmount uses.
		NitroBar.fillAmount = bkScript.powerShift/100;
	}
}
