/*
 * Names three aspect-ratio cases; Unknown is first, so it is the default value.
 */
using System;

[Serializable]
public enum AspectRatioExtended
{
	Unknown, 
	iPhone, 
	iPad
}
