/*
 * Lists three enemy states; offensive is first, so it is the default value.
 */
using System;

[Serializable]
public enum enemyState
{
	offensive, 
	defensive, 
	idle
}
