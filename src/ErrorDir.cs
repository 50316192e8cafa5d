/*
 * Flags wrong-way riding for the bike chosen by GlobalGui.currentBikeMesh. FixedUpdate counts a
 * yaw outside 185 to 355 degrees as wrong, and once that lasts TimeToWait seconds it sets
 * BadDirection, whose setter starts a blinking icon coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ErrorDir : MonoBehaviour {

	public float TimeToWait;
	public Transform[] Bikes;
	public GameObject[] IconBadDir;
	bool Showing = false;
	bool BadDirectionR = false;
	public float TimeInBadDir = 0;
	public bool BadDirection{
        			get { return BadDirectionR; }
        			set { 
            				BadDirectionR = value;
            				// Showing keeps a second coroutine from starting while one is still
            				// blinking.
            				if(BadDirectionR && !Showing){
            					StartCoroutine(ShowParpadingBadDir()); 	
            				}
			}
	}
	private IEnumerator ShowParpadingBadDir()
    {		
    		Showing = true;
    		while(BadDirection){
			IconBadDir[GlobalGui.currentBikeMesh].SetActive(true);
        	    	yield return new WaitForSeconds(1.2f);
        		IconBadDir[GlobalGui.currentBikeMesh].SetActive(false);
        		yield return new WaitForSeconds(0.75f);
		}
		IconBadDir[GlobalGui.currentBikeMesh].SetActive(false);
		yield return new WaitForSeconds(0.1f);
		Showing = false;
    }
	
	void Start () {
		IconBadDir[GlobalGui.currentBikeMesh].SetActive(false);
	}
	
	void FixedUpdate () {
		if(!(Bikes[GlobalGui.currentBikeMesh].eulerAngles.y > 185 && Bikes[GlobalGui.currentBikeMesh].eulerAngles.y < 355)){
			// Zero means the timer has not started, and any good heading resets it to zero.
			if(TimeInBadDir == 0){
				TimeInBadDir = Time.time;
			}
			else if(Time.time - TimeInBadDir >= TimeToWait){
				BadDirection = true;
			}
		}
		else{
			BadDirection = false;
			TimeInBadDir = 0;
		}
	}
}
