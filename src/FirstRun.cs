using UnityEngine;

/// <summary>
/// Gives each saved value that the menus and the ship read its starting value, only while it is
/// unset: the first gun skin owned and equipped, the ship's material, the fire rate, the five power
/// values, the ten achievement prices and each skin's price.
/// </summary>
public class FirstRun : MonoBehaviour {
	public GunSkinStore gunSkinStore;
	public int[] gunSkinPrices;
	public string playerMaterial;
	public float fireRate;
	public float[] powerValues;
	public int[] achievementPrices;

	void Awake () {
		GameObject[] skins = gunSkinStore.prefabs;
		if(!PlayerPrefs.HasKey("GunSkin"))
		{
			PlayerPrefs.SetString("GunSkin", "Prefabs/"+skins[0].name);
			PlayerPrefs.SetInt("GunSkin"+skins[0].name, 1);
		}
		if(!PlayerPrefs.HasKey("Player MatA"))
		{
			PlayerPrefs.SetString("Player MatA", playerMaterial);
		}
		if(!PlayerPrefs.HasKey("Fire Rate"))
		{
			PlayerPrefs.SetFloat("Fire Rate", fireRate);
		}
		for(int i = 1; i <= powerValues.Length; i++)
		{
			if(!PlayerPrefs.HasKey("power"+i+"value"))
			{
				PlayerPrefs.SetFloat("power"+i+"value", powerValues[i-1]);
			}
		}
		for(int i = 1; i <= achievementPrices.Length; i++)
		{
			if(!PlayerPrefs.HasKey("achivPrice"+i))
			{
				PlayerPrefs.SetInt("achivPrice"+i, achievementPrices[i-1]);
			}
		}
		for(int i = 0; i < skins.Length; i++)
		{
			if(!PlayerPrefs.HasKey("GunSkin"+skins[i].name+"Price"))
			{
				PlayerPrefs.SetInt("GunSkin"+skins[i].name+"Price", gunSkinPrices[i]);
			}
		}
	}
}
