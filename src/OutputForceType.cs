/*
 * Lists three output force modes; Linear is first, so it is the default.
 */
using System;

[Serializable]
public enum OutputForceType
{
	Linear, 
	Cubic, 
	Exponential
}
