/*
 * Shared bike state holding the oil count for the run and two flags. Each assignment of true to
 * KillBike raises EventManager.OnKillBike, even when the flag is already true.
 */
using UnityEngine;

public static class GlobalBike {
    	public static float SpeedToCrashed = 90f;
	public static int OilsGets;
    	private static bool CrashR;
	public static bool Crash{
        		get { return CrashR; }
        		set { 
            				CrashR = value;
            				if(value){
            					Debug.Log("Moto Rota");
            				}
			}
	}
	private static bool KillBikeR;
	public static bool KillBike{
        		get { return KillBikeR; }
        		set { 
            				KillBikeR = value;
            				if(value){
            					EventManager.CastKillBike();
            				}
			}
	}

}
