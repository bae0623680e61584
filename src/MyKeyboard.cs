using System;
using CsGL.Util;
using CsGL.OpenGL;

namespace loadModel
{
    public class MyKeyboard:  Keyboard
{
	// Specific to this file
	private MyGL model;
	/// <summary>
	/// Holds only the most recent event; ToString consumes it.
	/// </summary>
	private String lastEvent;

	/**
	 * Instantiate our keyboard with a reference to our model
	 * @param m model, to have keyboard operate on
	 */
	public MyKeyboard(MyGL m)
	{
        model = m;
	}

	/**
	 * Called by code logic, print and clear lastEvent, append keyboard state at end
	 * @return String with last Event
	 */
	public override String ToString()
	{
		// Specific to this file
		String result = "Keyboard " + lastEvent + ": " + current();
		// Reading clears the event, so a second call without a new key change shows an empty
		// event.
		lastEvent = null;
		return result;		
	}
	/**
	 * @param e Key that has changed state
	 */
	public override void KeyStateChanged(Keyboard.Event e)
	{
		// Specific to this file
		lastEvent = e.ToString();		
		// Every press or release triggers a repaint.
		model.Invalidate();
	}

	/**
	 * Show state of keys as a list.
	 * @return String with all keys in a simple format
	 */
	private String current()
	{
		// Specific to this file
		bool [] current = State;	
		// Stays null when no key is down, which prints as empty in ToString.
		String list = null;
		// Each index is a virtual-key code shown by its Keys name, e.g. 65 prints as A.
		for (int vk = 0; vk < current.Length; vk++)
			if (current[vk])
				if (list == null)
					list = "" + (System.Windows.Forms.Keys)vk;
				else 
					list += "|" + (System.Windows.Forms.Keys)vk;
		return list;
	}
}
}
