/*
 * Stores an ID, a count and a list of swipe directions; they start at ID -1, count 0 and an empty
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

public class AniOutburst 
{
	public int ID;
	public int count;
	public List<FingerGestures.SwipeDirection> outburstList;
	
	public AniOutburst()
	{
		ID = -1;
		count = 0;
		outburstList = new List<FingerGestures.SwipeDirection>();
	}
}
