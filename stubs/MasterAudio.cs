// Small replacement for the Master Audio asset: keeps the two volumes as set. There is no sound
// device here, so PlaySound prints the sound's name with the volume it would play at.
using System;

public class MasterAudio
{
	public static float PlaylistMasterVolume;
	public static float MasterVolumeLevel;

	public static void PlaySound(string sType)
	{
		Console.WriteLine("Sound " + sType + " at volume " + MasterVolumeLevel);
	}
}
