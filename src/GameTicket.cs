/*
 * Tracks the ticket count and refresh timing. Each decrease awards 5 exp, negative values clamp to
 * zero, and every set saves the count to PlayerPrefs.
 */
using System;
using UnityEngine;

public class GameTicket 
{
    public int RefreshInterval;
    public DateTime NextUpdate;

	
	private int quantity;
	public int Quantity 
	{
		get
		{
			return quantity;
		}
		set
		{
			// The decrease check runs before the clamp, so setting -3 from 2 still awards exp and
			// stores 0.
			if( value < quantity )
			{
				Global.PlayerInfo.exp += 5;
			}
			
			quantity = value;
			if (quantity < 0)
				quantity = 0;
			
			PlayerPrefs.SetString("GameTicket.Quantity", quantity.ToString());
		}
	}
}
