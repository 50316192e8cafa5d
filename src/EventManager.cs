/*
 * Static hub of parameterless events that lets buttons, triggers and the bike signal each other
 * without holding references. Publishers call a Cast method, and components subscribe in OnEnable
 * and unsubscribe in OnDisable. Every Cast method checks for subscribers first, so raising an
 * event that nobody listens to does nothing.
 */
using UnityEngine;

public static class EventManager {
	
	public delegate void ActivatorEventHandler();
	
	public static event ActivatorEventHandler OnActive;
	public static event ActivatorEventHandler OnIzq;
	public static event ActivatorEventHandler OnDer;
	public static event ActivatorEventHandler OnGo;
	
	public static event ActivatorEventHandler OnKillBike;
	public static event ActivatorEventHandler OnWinnerBike;
	public static event ActivatorEventHandler OnLoserBike;
	
	public static event ActivatorEventHandler OnOilGet;
	
	public static event ActivatorEventHandler OnPressCam;
	
	public static void CastActive(){
		if(OnActive != null){
			OnActive();
		}
	}
	
	public static void CastPressCam(){
		if(OnPressCam != null){
			OnPressCam();
		}
	}
	
	public static void CastIzq(){
		if(OnIzq != null){
			OnIzq();
		}
	}
	
	public static void CastDer(){
		if(OnDer != null){
			OnDer();
		}
	}
	
	public static void CastGo(){
		if(OnGo != null){
			OnGo();
		}
	}
	
	public static void CastOilGet(){
		if(OnOilGet != null){
			OnOilGet();
		}
	}
	
	public static void CastKillBike(){
		if(OnKillBike != null){
			OnKillBike();
		}
	}
	
	public static void CastWinBike(){
		if(OnWinnerBike != null){
			OnWinnerBike();
		}
	}
	
	public static void CastLoseBike(){
		if(OnLoserBike != null){
			OnLoserBike();
		}
	}
	
}
