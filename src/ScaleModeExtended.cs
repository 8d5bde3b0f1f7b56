/*
 * Lists three scale modes; Unknown is first, so it is the default value.
 */
using System;

[Serializable]
public enum ScaleModeExtended
{
	Unknown, 
	ScaleToFit, 
	ScaleToFill
}
