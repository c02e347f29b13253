using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Turns a tapped notification into a store page or a web page, using its "action" and "actioninfo"
/// fields.
/// </summary>
public class NativeNotificationListener : MonoBehaviour
{
	public bool debug = true;
	/// <summary>
	/// This class shouldn't be destroyed nor more than 1 instance should exist, which can later be accessed to
	/// get the last notification values.
	/// </summary>
	private static bool _instanceFound = false;
	void Awake()
	{
		NativeNotificationAgent.RetainGameObject( ref _instanceFound, gameObject );
	}

	#region event_binding
	
	void OnEnable()
	{
		NativeNotificationAgent.OnNotificationClicked += OnNotificationClicked;

	}
	
	
	void OnDisable()
	{
		NativeNotificationAgent.OnNotificationClicked -= OnNotificationClicked;
	}
	
	void OnNotificationClicked( Dictionary<string,string> notification )
	{
		// Reading a missing "action" or "actioninfo" key from the dictionary throws.
		if( notification["action"] == "opengame" )
		{
			// The package name is escaped so it stays one query value.
			Application.OpenURL( "market://details?id=" + System.Uri.EscapeDataString( notification["actioninfo"] ?? string.Empty ) );
			
		}else if( notification["action"] == "openurl" )
		{
			System.Uri uri;
			// Only absolute http or https links are opened; any other scheme is ignored.
			if( IsWebLink( notification["actioninfo"], out uri ) )
				Application.OpenURL( uri.AbsoluteUri );
		}
		
	}

	private static bool IsWebLink( string url, out System.Uri uri )
	{
		return System.Uri.TryCreate( url, System.UriKind.Absolute, out uri )
			&& ( uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps );
	}
	#endregion
}
