// Replaces retinaPro's runtime atlas controller: the device and screen of the game's retinaPro settings that match the screen.
using UnityEngine;

public class retinaProRuntimeScreen
{
	public int width;
	public int height;
}

public class retinaProRuntimeDevice
{
	public string name;
	public float pixelSize;
	public retinaProRuntimeScreen[] screens;
}

public class retinaProAtlasController
{
	public static readonly retinaProAtlasController sharedInstance = new retinaProAtlasController();

	// the game's retinaPro settings
	private readonly retinaProRuntimeDevice[] devices = {
		Device("iPad", 1f, 768, 1024),
		Device("iPad@2x", 0.5f, 1536, 2048),
		Device("iPhone@2x", 0.5f, 640, 960, 640, 1136),
	};

	private static retinaProRuntimeDevice Device(string name, float pixelSize, params int[] sizes)
	{
		retinaProRuntimeDevice device = new retinaProRuntimeDevice();
		device.name = name;
		device.pixelSize = pixelSize;
		device.screens = new retinaProRuntimeScreen[sizes.Length / 2];

		for (int i = 0; i < device.screens.Length; i++)
		{
			device.screens[i] = new retinaProRuntimeScreen();
			device.screens[i].width = sizes[2 * i];
			device.screens[i].height = sizes[2 * i + 1];
		}
		return device;
	}

	public void getActiveDevice(out retinaProRuntimeDevice device)
	{
		retinaProRuntimeScreen screen;
		Match(out device, out screen);
	}

	public void getActiveScreen(out retinaProRuntimeScreen screen)
	{
		retinaProRuntimeDevice device;
		Match(out device, out screen);
	}

	// null when no device has a screen of this size
	private void Match(out retinaProRuntimeDevice device, out retinaProRuntimeScreen screen)
	{
		foreach (retinaProRuntimeDevice d in devices)
		{
			foreach (retinaProRuntimeScreen s in d.screens)
			{
				if (s.width == Screen.width && s.height == Screen.height)
				{
					device = d;
					screen = s;
					return;
				}
			}
		}
		device = null;
		screen = null;
	}
}
