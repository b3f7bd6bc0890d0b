/*
 * Draws a floating health bar above this object with OnGUI: a white frame, a black background and
 * a green fill sized by current over maximum HP. reduceHP lowers the HP, and isDead reports true
 * at zero or below.
 */
using UnityEngine;

public class Done_HealtBar : MonoBehaviour {
    private Texture2D HpBarTexture;
    private Texture2D HpBackTexture;
    private Texture2D HpBarBackTexture;

    public float hpBarLength;
    private float percentOfHp;

    private float lengthBar;

    float curHp = 300.0f;
    public float maxHp = 300.0f;
    // Use this for initialization
    void Start () {
        // Set once in Start: the full bar width in pixels (100 at full HP). The frame and
        // background use it; the fill uses hpBarLength.
        lengthBar = (curHp / maxHp) * 100f ;

        HpBarTexture = new Texture2D(1, 1);
        HpBarTexture.SetPixel(0, 0, Color.green);
        HpBarTexture.Apply();

        HpBackTexture = new Texture2D(1, 1);
        HpBackTexture.SetPixel(0, 0, Color.white);
        HpBackTexture.Apply();

        HpBarBackTexture = new Texture2D(1, 1);
        HpBarBackTexture.SetPixel(0, 0, Color.black);
        HpBarBackTexture.Apply();
    }
	
	// Update is called once per frame
	void Update () {
        percentOfHp = curHp / maxHp;
        // Example: curHp 150 of maxHp 300 gives 0.5, so the fill is 50 pixels wide.
        hpBarLength = percentOfHp * 100f;
	}

    void OnGUI()
    {
        // The bar is hidden once HP reaches zero or below.
        if (curHp > 0)
        {
            Vector3 barPos = Camera.main.WorldToScreenPoint(transform.position);
            // Screen coordinates count y from the bottom, but GUI coordinates count from the top,
            // hence the flip.
            barPos.y = Screen.height - barPos.y;

            // The fill shares the background's left edge, so lost HP shows as black on the right.
            Rect hpBarPos = new Rect(barPos.x - lengthBar / 2f, barPos.y - 70, hpBarLength, 10);
            Rect HpBackPos = new Rect(barPos.x - lengthBar / 2f - 2, barPos.y - 72, lengthBar + 4.0f, 14);
            Rect HpBarBackPos = new Rect(barPos.x - lengthBar / 2f, barPos.y - 70, lengthBar, 10);

            // Drawn back to front, so the green fill lands on top.
            GUI.DrawTexture(HpBackPos, HpBackTexture);
            GUI.DrawTexture(HpBarBackPos, HpBarBackTexture);
            GUI.DrawTexture(hpBarPos, HpBarTexture);
        }
    }

    public void reduceHP(float hp)
    {
        curHp -= hp;
    }

    public bool isDead()
    {
        if (curHp > 0)
            return false;
        else
            return true;
    }
}
