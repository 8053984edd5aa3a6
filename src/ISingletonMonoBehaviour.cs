/*
 * Marks implementing behaviours that can report whether they are singleton objects.
 */
using UnityEngine;

#region singleton behaviour
	interface ISingletonMonoBehaviour
	{
		bool isSingletonObject{get;}				
	}

#endregion
