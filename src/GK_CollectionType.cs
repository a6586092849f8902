/*
 * Two collection scopes, FRIENDS and GLOBAL, with the implicit values 0 and 1.
 */
using UnityEngine;

public enum GK_CollectionType
{
	FRIENDS,
	GLOBAL}
