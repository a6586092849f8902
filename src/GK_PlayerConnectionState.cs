using UnityEngine;

public enum GK_PlayerConnectionState
{
	/// <summary>
	/// Unknown comes first, so an unset value reads as Unknown.
	/// </summary>
	Unknown,
	//
	// Summary:
	//     Connected.
	Connected,
	//
	// Summary:
	//     Disconnected.
	Disconnected}
