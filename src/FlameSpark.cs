using UnityEngine;

// The muzzle flash of a weapon: shows for a few frames when it fires.
public class FlameSpark : MonoBehaviour
{
	int g_nShowCount;

	void Start()
	{
		if (g_nShowCount == 0) this.renderer.enabled = false;
	}

	public void ShowSpark()
	{
		this.renderer.enabled = true;
		g_nShowCount = 3;
	}

	void Update()
	{
		if (g_nShowCount > 0)
		{
			g_nShowCount--;
			if (g_nShowCount == 0) this.renderer.enabled = false;
		}
	}
}
