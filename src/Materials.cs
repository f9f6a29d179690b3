/*
 * Puts a "Colors/<name>_C<n>" texture on a car material. Opponents get a random material and a
 * random color. In the dealer, the random color is also stored in the static dealerColor.
 * Otherwise, the slot the garage shows uses its saved color, falling back to 7. refreshMats sets a
 * static flag that makes every instance rerun Start for a burst of frames.
 */
using UnityEngine;

public class Materials : MonoBehaviour
{

	public static bool refresh = false;
	public Material materialColor;
	public Material[] op;
	public string name;
	public int noOfTextures;
	private Texture tempTexture;
	private int mat;
	public bool oponent;
	public bool demoScene;
	public static int dealerColor;
	private int refreshFrames;
	private int userColor = 99;

	void Start()
	{
		if (oponent) {

			mat = Random.Range(0,op.Length);
			GetComponent<MeshRenderer>().renderer.material = op[mat];
			// Integer Random.Range excludes its upper bound, so this picks from 1 to noOfTextures.
			userColor = Random.Range(1,noOfTextures+1);
			tempTexture = (Texture) Resources.Load("Colors/" + name +"_C"+ userColor);
			GetComponent<MeshRenderer>().renderer.material.SetTexture("_MainTex",tempTexture);

		}else if ( staticVars.inCarDealer) {
			userColor = Random.Range(1,noOfTextures+1);
			tempTexture = (Texture) Resources.Load("Colors/" + name +"_C"+ userColor);
			dealerColor = userColor;
			materialColor.SetTexture("_MainTex",tempTexture);
		}else{
				// Reads the paint of CarsArray's static viewed slot, so the color follows garage
				// browsing.
				if (ES2.Exists ("carColor_" + CarsArray.currentGarageViewCar)) {
			userColor = ES2.Load<int> ("carColor_" + CarsArray.currentGarageViewCar);
				}else{
					userColor = 7;
				}
			tempTexture = (Texture) Resources.Load("Colors/" + name +"_C"+ userColor);
			materialColor.SetTexture("_MainTex",tempTexture);
		}
	}

	void Update()
	{
		if (refresh) {
			// The counter rises before the check, so Start reruns on 26 consecutive frames;
			// because the flag is static, the first instance to pass 25 clears it for all.
			refreshFrames++;
			Start ();
			if(refreshFrames>25)
			{
				refreshFrames = 0;
				refresh = false;
			}
		}
	}

	public static void refreshMats()
	{
		refresh = true;
	}
}
