using UnityEngine;

/// <summary>
/// Explicit values keep the numbers fixed if members are reordered.
/// </summary>
public enum GK_PhotoSize
{
	//
	// Summary:
	//     A 32x32 photo.
	GKPhotoSizeSmall = 0,
	//
	// Summary:
	//     A 128x128 photo
	GKPhotoSizeNormal = 1
}
