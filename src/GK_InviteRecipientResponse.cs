/*
 * Six invite-response values, from Accepted to NoAnswer, implicitly numbered 0 to 5.
 */
using UnityEngine;

public enum GK_InviteRecipientResponse
{
	
	Accepted,
	
	Declined,
	
	Failed,
	
	Incompatible,
	
	UnableToConnect,
	
	NoAnswer
}
