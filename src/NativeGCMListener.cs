/*
 * Registers the device for push messages at startup and logs each event from the push agent. Awake
 * hands this object to NativeGCMAgent.RetainGameObject and creates the NativeGCM instance. Start
 * then initialises it with the sender id and server link from vg_interstitial and requests
 * registration. When registration succeeds, the registration id is sent to the house server
 * together with the bundle id and the device identifier. Handlers are attached in OnEnable and
 * detached in OnDisable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NativeGCMListener : MonoBehaviour
{
	/// <summary>
	/// Gates every log line in the handlers; forwarding the registration id happens regardless.
	/// </summary>
	private bool _debug = true;

	#region unity_methods
	/// <summary>
	/// This class shouldn't be destroyed nor more than 1 instance should exist, which can later be accessed to
	/// get the last notification values.
	/// </summary>
	private static bool _instanceFound = false;
	/// <summary>
	/// The static flag is passed by ref, so RetainGameObject can read and update one value shared
	/// by every instance of this class.
	/// </summary>
	void Awake()
	{
		NativeGCMAgent.RetainGameObject( ref _instanceFound, gameObject );
		
		// now, before the plugins start up, hook this object to the GCMBroadcastReceiver 
		NativeGCM.Instance();
	}
	
	void Start()
	{

		string[] senderid = {"YOUR_GCM_SENDER_ID"};
		// Init receives a one-element array holding vg_interstitial.GAndroidPushNotId.
		senderid[0] = vg_interstitial.GAndroidPushNotId;

		Debug.Log ("startup "+senderid[0]);
		// Init runs before RegisterDevice, and registration results arrive later through the
		// events bound in OnEnable.
		NativeGCM.Instance().Init( senderid, true, vg_interstitial.houseadslink );
		// register the device
		NativeGCM.Instance().RegisterDevice();

	}
	#endregion

	#region event_binding
	/// <summary>
	/// Unity runs this between Awake and Start, so every handler is attached before RegisterDevice
	/// is called.
	/// </summary>
	void OnEnable()
	{
		NativeGCMAgent.OnDeviceRegistered += OnDeviceRegistered;
		NativeGCMAgent.OnFailedToRegisterDevice += OnFailedToRegisterDevice;
		NativeGCMAgent.OnDeviceUnregistered += OnDeviceUnregistered;
		NativeGCMAgent.OnFailedToUnregisterDevice += OnFailedToUnregisterDevice;
		NativeGCMAgent.OnMessageSentToCloud += OnMessageSentToCloud;
		NativeGCMAgent.OnFailedToSendMessageToCloud += OnFailedToSendMessageToCloud;
		NativeGCMAgent.OnDeviceRegistrationIdPosted += OnDeviceRegistrationIdPosted;
		NativeGCMAgent.OnFailedToPostDeviceRegistrationId += OnFailedToPostDeviceRegistrationId;
		NativeGCMAgent.OnNotificationReceived += OnNotificationReceived;
	}
	
	
	/// <summary>
	/// Each += in OnEnable has a matching -= here; the events are static, so an unmatched handler
	/// would keep this object subscribed after it is disabled or destroyed.
	/// </summary>
	void OnDisable()
	{
		NativeGCMAgent.OnDeviceRegistered -= OnDeviceRegistered;
		NativeGCMAgent.OnFailedToRegisterDevice -= OnFailedToRegisterDevice;
		NativeGCMAgent.OnDeviceUnregistered -= OnDeviceUnregistered;
		NativeGCMAgent.OnFailedToUnregisterDevice -= OnFailedToUnregisterDevice;
		NativeGCMAgent.OnMessageSentToCloud -= OnMessageSentToCloud;
		NativeGCMAgent.OnFailedToSendMessageToCloud -= OnFailedToSendMessageToCloud;
		NativeGCMAgent.OnDeviceRegistrationIdPosted -= OnDeviceRegistrationIdPosted;
		NativeGCMAgent.OnFailedToPostDeviceRegistrationId -= OnFailedToPostDeviceRegistrationId;
		NativeGCMAgent.OnNotificationReceived -= OnNotificationReceived;
	}
	
	
	void OnDeviceRegistered( string registrationId )
	{

		// The id is forwarded to the server whether or not _debug is on.
		StartCoroutine( savecodenow(registrationId));
		if(_debug) 
			Debug.Log( GetType().ToString() + "::OnDeviceRegistered fired. registrationId -> " + registrationId );
	}

	IEnumerator savecodenow(string code){

		// Sends a GET to androidpush.php on the house-ads host with the registration id, bundle id
		// and SystemInfo.deviceUniqueIdentifier; the response is not read.
		using (WWW www = new WWW(vg_interstitial.houseadslink+"/androidpush.php?savedevicecode="+code+"&bid="+vg_interstitial.GBundleId+ "&deviceid=" + SystemInfo.deviceUniqueIdentifier)) {
			// Yielding the WWW waits for the request to finish before the using block disposes it.
			yield return www;
		}
	}


	/// <summary>
	/// This handler and the ones below only log when _debug is set and change no state.
	/// </summary>
	void OnFailedToRegisterDevice( string err )
	{
		if(_debug) 
			Debug.Log( GetType().ToString() + "::OnFailedToRegisterDevice fired. Error -> " + err );
	}
	
	
	void OnDeviceUnregistered()
	{
		if(_debug) 
			Debug.Log( GetType().ToString() + "::OnDeviceUnregistered fired." );
	}
	
	
	void OnFailedToUnregisterDevice( string err )
	{
		if(_debug) 
			Debug.Log( GetType().ToString() + "::OnFailedToUnregisterDevice fired. Error -> " + err );
	}
	
	
	void OnMessageSentToCloud( string msgId )
	{
		if(_debug) 
			Debug.Log( GetType().ToString() + "::OnMessageSentToCloud fired. msgId -> " + msgId );
	}
	
	
	void OnFailedToSendMessageToCloud( string msgId, string err )
	{
		if(_debug) 
			Debug.Log( GetType().ToString() + "::OnFailedToSendMessageToCloud fired. msgId -> " + msgId + ", Error -> " + err );
	}

	
	
	void OnDeviceRegistrationIdPosted( string registrationId, string response )
	{
		if(_debug) 
			Debug.Log( GetType().ToString() + "::OnDeviceRegistrationIdPosted fired. registrationId -> " + registrationId + ", response -> " + response );
	}
	
	
	void OnFailedToPostDeviceRegistrationId( string registrationId, string err )
	{
		if(_debug) 
			Debug.Log( GetType().ToString() + "::OnFailedToPostDeviceRegistrationId fired. registrationId -> " + registrationId + ", Error -> " + err );
	}
	
	
	void OnNotificationReceived( Dictionary<string,string> notification )
	{
		if(_debug) 
		{
			Debug.Log( GetType().ToString() + "::OnNotificationReceived fired. notification.fields -> " + notification.Count );
			// Keys are copied to a list before indexing, and each non-null value is logged with
			// its key; the notification is not stored.
			List<string> keys = new List<string>( notification.Keys );
			for( int i = 0; i < keys.Count; i++ )
			{
				string key = keys[i];
				if( key != null )
				{
					string val = notification[key];
					if( val != null )
						Debug.Log( "notification[\"" + key + "\"] -> " + val );
				}
			}
		}				
	}
	#endregion
}
