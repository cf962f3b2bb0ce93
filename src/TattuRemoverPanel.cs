/*
 * Runs the tattoo removal screen. On Start it clears three progress flags on GameManager and loads
 * the character and tattoo textures by paths built from selectedCharacterIndex, posNumber and
 * tattooNumber. It then sizes, rotates and places the character, the tattoo and the overlay
 * sprites (swab, creams, water drops, redness, injection points) from fixed tables, one per
 * character and pose. After that it slides in the first table grid and unlocks only the first
 * shelf item. EnableNextItem locks every shelf item and unlocks one by name, and ActiveGesture
 * later reads the shared gestureNumber to play that item's hint tween. NextButtonClicked moves on
 * to the final scene.
 */
using UnityEngine;


/// <summary>
/// Public GameObject fields are scene references set in the Unity inspector. Start writes the
/// sprite geometry into them once, and the step methods only toggle their colliders, tweens and
/// active state.
/// </summary>
public class TattuRemoverPanel : BasePanel {

	public GameObject character;
	/// <summary>
	/// Filled in by whichever character/pose branch of Start matches, then applied once after all
	/// branches. If selectedCharacterIndex is not 0, 1 or 2, no branch runs and the character is
	/// moved to Vector3.zero, the default.
	/// </summary>
	Vector3 characterPosition;

	/// <summary>
	/// Set only when tattooNumber is 0, 1 or 2 inside a matched branch. Any other value leaves it
	/// at Vector3.zero and leaves the tattoo's authored size in place.
	/// </summary>
	Vector3 tattuPosition;
	public GameObject tattu;

	public GameObject cottonSawab;
    public GameObject cream1;
	public GameObject cream2;
	public GameObject waterDrops;
	public GameObject redNess;
	/// <summary>
	/// Paired with shelfItemsGestures by index. EnableNextItem loops to shelfItems.Length and uses
	/// the same index on the gesture array, so that array must be at least as long. Indices 0 to 8
	/// are the steps CottonSwab, Injection, Cream1, Spray1, Laser1, Spray2, Laser2, IcePack and
	/// Cream2.
	/// </summary>
	public GameObject[] shelfItems;
	public GameObject[] shelfItemsGestures;

	public GameObject nextButton;
	/// <summary>
	/// EnableMainTableItems indexes elements 0 to 2. Each grid's first TweenPosition is played to
	/// bring it in, and its second is played when the next stage (or "Next") is reached.
	/// </summary>
	public GameObject[] mainGrids;

	/// <summary>
	/// Both injection markers get a local position chosen per character and pose in Start, placed
	/// near that combination's tattoo position.
	/// </summary>
	public GameObject injectionPoint;
	public GameObject injectionPoint1;
	/// <summary>
	/// Table copies of some tools. EnableNextItem turns on their TweenScale at the same moment it
	/// unlocks the matching shelf item.
	/// </summary>
	public GameObject laserOnTable;
	public GameObject injectionTable;
    public GameObject spray2OnTable;
    public GameObject laser2OnTable;
    public GameObject cream2OnTable;
    /// <summary>
    /// Shared state between EnableNextItem and ActiveGesture. It is written immediately but read
    /// only when the Invoke delay expires. If EnableNextItem runs again before then, the pending
    /// ActiveGesture shows the gesture for the newer value.
    /// </summary>
    int gestureNumber;
	
	/// <summary>
	/// Setup must finish before the first step is unlocked, because the gesture tweens and overlays
	/// assume the sprites are already sized and placed.
	/// </summary>
	void Start()
	{
        GoogleAnalytics.LogScreenView("Tattoo Removal Screen");
        // Clears these shared flags each time the panel starts, so progress from an earlier visit
        // to this screen does not carry over.
        GameManager.Instance.laserProgress = false;
        GameManager.Instance.spray2Progress = false;
        GameManager.Instance.laser2Progress = false;

        // The body texture comes from "Characters/<index>" and the tattoo from
        // "Characters/<index>/<pos>/<tattoo>". For character 1, pose 0, tattoo 2 that is
        // "Characters/1/0/2". A missing asset makes Resources.Load return null, and the `as
        // Texture` cast then leaves mainTexture null.
        character.gameObject.GetComponent<UITexture>().mainTexture = Resources.Load ("Characters/"+GameManager.Instance.selectedCharacterIndex) as Texture;
		tattu.gameObject.GetComponent<UITexture>().mainTexture = Resources.Load("Characters/"+GameManager.Instance.selectedCharacterIndex+ "/"+GameManager.Instance.posNumber+"/"+GameManager.Instance.tattooNumber)as Texture;

        // Each character gets a fixed aspectRatio, height and width. The ratio is close to width
        // divided by height: 1009 / 1605 ≈ 0.629 against 0.6289063.
        if (GameManager.Instance.selectedCharacterIndex == 0)
        {
            character.gameObject.GetComponent<UITexture>().aspectRatio = 0.6289063f;
            character.gameObject.GetComponent<UITexture>().height = 1605;
            character.gameObject.GetComponent<UITexture>().width = 1009;
            // Pose 0 gets its own layout. Every other posNumber value falls to the else branch and
            // shares the second layout.
            if (GameManager.Instance.posNumber == 0)
            {

                characterPosition = new Vector3 (205, -10, 0);

                // Each tattoo has its own position and size within the pose. The overlays set
                // below the tattoo branches are the same for all three tattoos of this pose.
                if (GameManager.Instance.tattooNumber == 0)
                {
                    tattuPosition = new Vector3(-231f, 10f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 0.421875f;
                    tattu.gameObject.GetComponent<UITexture>().height = 337;
                    tattu.gameObject.GetComponent<UITexture>().width = 142;

                }
                else if (GameManager.Instance.tattooNumber == 1)
                {
                    tattuPosition = new Vector3(-219f, 10f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 0.5735294f;
                    tattu.gameObject.GetComponent<UITexture>().height = 265;
                    tattu.gameObject.GetComponent<UITexture>().width = 152;
                }
                else if (GameManager.Instance.tattooNumber == 2)
                {
                    tattuPosition = new Vector3(-222, -28f, 0);
                    // Only this case sets the tattoo's world eulerAngles. The other cases never
                    // reset rotation, so they keep whatever rotation the tattoo object already
                    // has.
                    tattu.transform.eulerAngles = new Vector3(0, 0, 0.6f);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 0.525f;
                    tattu.gameObject.GetComponent<UITexture>().height = 424;
                    tattu.gameObject.GetComponent<UITexture>().width = 223;

                }
                // The overlays sit around x ≈ -225, close to the tattoo positions above, so they
                // cover the tattoo area. Rotation is zero in this pose.
                cottonSawab.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                cottonSawab.gameObject.GetComponent<UITexture>().aspectRatio = 0.4712644f;
                cottonSawab.gameObject.GetComponent<UITexture>().height = 348;
                cottonSawab.gameObject.GetComponent<UITexture>().width = 164;
                cottonSawab.transform.localPosition = new Vector3(-225f, -2, 0);

                cream1.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                cream1.gameObject.GetComponent<UITexture>().aspectRatio = 0.4378698f;
                cream1.gameObject.GetComponent<UITexture>().height = 338;
                cream1.gameObject.GetComponent<UITexture>().width = 148;
                cream1.transform.localPosition = new Vector3(-225f, -2, 0);

                cream2.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                cream2.gameObject.GetComponent<UITexture>().aspectRatio = 0.5168539f;
                cream2.gameObject.GetComponent<UITexture>().height = 356;
                cream2.gameObject.GetComponent<UITexture>().width = 184;
                cream2.transform.localPosition = new Vector3(-227f, 32, 0);

                waterDrops.transform.localEulerAngles = new Vector3(0,0,0);
                waterDrops.gameObject.GetComponent<UITexture>().aspectRatio = 0.6428571f;
                waterDrops.gameObject.GetComponent<UITexture>().height = 224;
                waterDrops.gameObject.GetComponent<UITexture>().width = 144;
                waterDrops.transform.localPosition = new Vector3(-224f, 0f, 0);


                redNess.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                redNess.gameObject.GetComponent<UITexture>().aspectRatio = 0.5124378f;
                redNess.gameObject.GetComponent<UITexture>().height = 402;
                redNess.gameObject.GetComponent<UITexture>().width = 206;
                redNess.transform.localPosition = new Vector3(-224f, 0f, 0);

                // Injection markers for character 0, pose 0, placed above and to the left of the
                // tattoo area.
                injectionPoint.transform.localPosition = new Vector3(-217.6f, 116.2f, 0f);
                injectionPoint1.transform.localPosition = new Vector3(-290.7f, 148.1f, 0f);
            }
            else
            {
                // Second pose for character 0. The tattoos here are wider than tall (for example
                // 216 × 118), and the overlays below are rotated to follow that.
                characterPosition = new Vector3(-5, -415, 0);

                if (GameManager.Instance.tattooNumber == 0)
                {
                    tattuPosition = new Vector3(86f, 178f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 1.830508f;
                    tattu.gameObject.GetComponent<UITexture>().height = 118;
                    tattu.gameObject.GetComponent<UITexture>().width = 216;
                }
                else if (GameManager.Instance.tattooNumber == 1)
                {
                    tattuPosition = new Vector3(114.9f, 158.4f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 1.75f;
                    tattu.gameObject.GetComponent<UITexture>().height = 107;
                    tattu.gameObject.GetComponent<UITexture>().width = 187;
                }
                else if (GameManager.Instance.tattooNumber == 2)
                {
                    tattuPosition = new Vector3(106.5f, 168f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 2.018868f;
                    tattu.gameObject.GetComponent<UITexture>().height = 97;
                    tattu.gameObject.GetComponent<UITexture>().width = 196;

                }
                // In this pose the swab's size and position are set before its rotation. Each is
                // an independent property, so the order does not change the result.
                cottonSawab.gameObject.GetComponent<UITexture>().aspectRatio = 0.4712644f;
                cottonSawab.gameObject.GetComponent<UITexture>().height = 265;
                cottonSawab.gameObject.GetComponent<UITexture>().width = 125;
                cottonSawab.transform.localPosition = new Vector3(84, 167, 0);
                cottonSawab.transform.localEulerAngles =  new Vector3(0, 0, -70);;

                cream1.transform.localEulerAngles = new Vector3(0f, 0f, 106);
                cream1.gameObject.GetComponent<UITexture>().aspectRatio = 0.4378698f;
                cream1.gameObject.GetComponent<UITexture>().height = 266;
                cream1.gameObject.GetComponent<UITexture>().width = 116;
                cream1.transform.localPosition = new Vector3(117, 169, 0);

                cream2.transform.localEulerAngles = new Vector3(0, 0, -70);
                cream2.gameObject.GetComponent<UITexture>().aspectRatio = 0.5168539f;
                cream2.gameObject.GetComponent<UITexture>().height = 229;
                cream2.gameObject.GetComponent<UITexture>().width = 118;
                cream2.transform.localPosition = new Vector3(110, 180, 0);

                // The water drops turn -100 degrees while the redness turns -90. Each overlay has
                // its own angle rather than one shared value.
                waterDrops.transform.localEulerAngles = new Vector3(0, 0, -100);
                waterDrops.gameObject.GetComponent<UITexture>().aspectRatio = 0.6428571f;
                waterDrops.gameObject.GetComponent<UITexture>().height = 161;
                waterDrops.gameObject.GetComponent<UITexture>().width = 104;
                waterDrops.transform.localPosition = new Vector3(117, 171, 0);


                redNess.transform.localEulerAngles = new Vector3(0, 0, -90);
                redNess.gameObject.GetComponent<UITexture>().aspectRatio = 0.5124378f;
                redNess.gameObject.GetComponent<UITexture>().height = 210;
                redNess.gameObject.GetComponent<UITexture>().width = 108;
                redNess.transform.localPosition = new Vector3(128, 179, 0);

                // Injection markers for character 0's second pose, clustered near tattuPosition
                // around (107, 185).
                injectionPoint.transform.localPosition = new Vector3(107f, 185f, 0f);
                injectionPoint1.transform.localPosition = new Vector3(88f, 196f, 0f);
            }
        }
        else if (GameManager.Instance.selectedCharacterIndex == 1)
        {
            // Character 1 uses a larger body sprite (1344 × 1691). All offsets in its branches are
            // tuned for that size.
            character.gameObject.GetComponent<UITexture>().aspectRatio = 0.7949219f;
            character.gameObject.GetComponent<UITexture>().height = 1691;
            character.gameObject.GetComponent<UITexture>().width = 1344;
            if (GameManager.Instance.posNumber == 0)
            {
                // The body is pushed right and down in pose 0, which puts the tattoo area at
                // negative x around -320.
                characterPosition = new Vector3 (368, -124, 0);

                if (GameManager.Instance.tattooNumber == 0)
                {
                    tattuPosition = new Vector3(-317f, 95f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 1.629213f;
                    tattu.gameObject.GetComponent<UITexture>().height = 178;
                    tattu.gameObject.GetComponent<UITexture>().width = 290;

                }
                else if (GameManager.Instance.tattooNumber == 1)
                {
                    tattuPosition = new Vector3(-351f, 64f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 0.9224806f;
                    tattu.gameObject.GetComponent<UITexture>().height = 247;
                    tattu.gameObject.GetComponent<UITexture>().width = 228;
                }
                else if (GameManager.Instance.tattooNumber == 2)
                {
                    tattuPosition = new Vector3(-373f, 68f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 1.793388f;
                    tattu.gameObject.GetComponent<UITexture>().height = 226;
                    tattu.gameObject.GetComponent<UITexture>().width = 405;

                }
                // In this pose most overlays carry rotations such as -70, 117 and -76 degrees,
                // unlike character 0's first pose.
                cottonSawab.transform.localEulerAngles = new Vector3(0f, 0f, -70);
                cottonSawab.gameObject.GetComponent<UITexture>().aspectRatio = 0.4712644f;
                cottonSawab.gameObject.GetComponent<UITexture>().height = 279;
                cottonSawab.gameObject.GetComponent<UITexture>().width = 131;
                cottonSawab.transform.localPosition = new Vector3(-327, 98, 0);

                cream1.transform.localEulerAngles = new Vector3(0f, 0f, 117);
                cream1.gameObject.GetComponent<UITexture>().aspectRatio = 0.4378698f;
                cream1.gameObject.GetComponent<UITexture>().height = 266;
                cream1.gameObject.GetComponent<UITexture>().width = 116;
                cream1.transform.localPosition = new Vector3(-319, 110, 0);

                cream2.transform.localEulerAngles = new Vector3(0, 0, -76);
                cream2.gameObject.GetComponent<UITexture>().aspectRatio = 0.5168539f;
                cream2.gameObject.GetComponent<UITexture>().height = 281;
                cream2.gameObject.GetComponent<UITexture>().width = 145;
                cream2.transform.localPosition = new Vector3(-311, 123, 0);

                waterDrops.transform.localEulerAngles = new Vector3(0, 0, 117);
                waterDrops.gameObject.GetComponent<UITexture>().aspectRatio = 0.4378698f;
                waterDrops.gameObject.GetComponent<UITexture>().height = 256;
                waterDrops.gameObject.GetComponent<UITexture>().width = 112;
                waterDrops.transform.localPosition = new Vector3(-320, 104, 0);

                redNess.transform.localEulerAngles = new Vector3(0, 0, -90);
                redNess.gameObject.GetComponent<UITexture>().aspectRatio = 0.5124378f;
                redNess.gameObject.GetComponent<UITexture>().height = 307;
                redNess.gameObject.GetComponent<UITexture>().width = 157;
                redNess.transform.localPosition = new Vector3(-307, 104, 0);

                // Injection markers for character 1, pose 0, near the tattoo around (-300, 93).
                injectionPoint.transform.localPosition = new Vector3(-300f, 93f, 0f);
                injectionPoint1.transform.localPosition = new Vector3(-349f, 128f, 0f);
            }
            else
            {
                // The second pose moves the body left and up, so the tattoo and overlays sit near
                // (470, -450).
                characterPosition = new Vector3(-435, 278, 0);

                if (GameManager.Instance.tattooNumber == 0)
                {
                    tattuPosition = new Vector3(473f, -445f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 0.3881279f;
                    tattu.gameObject.GetComponent<UITexture>().height = 438;
                    tattu.gameObject.GetComponent<UITexture>().width = 170;
                }
                else if (GameManager.Instance.tattooNumber == 1)
                {
                    tattuPosition = new Vector3(462f, -429f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 0.3433962f;
                    tattu.gameObject.GetComponent<UITexture>().height = 553;
                    tattu.gameObject.GetComponent<UITexture>().width = 190;
                }
                else if (GameManager.Instance.tattooNumber == 2)
                {
                    tattuPosition = new Vector3(428f, -391f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 0.5650224f;
                    tattu.gameObject.GetComponent<UITexture>().height = 465;
                    tattu.gameObject.GetComponent<UITexture>().width = 263;

                }
                // The overlays are upright again in this pose. The swab is enlarged to 205 × 435.
                cottonSawab.transform.localEulerAngles = new Vector3(0, 0, 0);
                cottonSawab.gameObject.GetComponent<UITexture>().aspectRatio = 0.4712644f;
                cottonSawab.gameObject.GetComponent<UITexture>().height = 435;
                cottonSawab.gameObject.GetComponent<UITexture>().width = 205;
                cottonSawab.transform.localPosition = new Vector3(475f, -473f, 0);

                cream1.transform.localEulerAngles = new Vector3(0, 0, 0);
                cream1.gameObject.GetComponent<UITexture>().aspectRatio = 0.4378698f;
                cream1.gameObject.GetComponent<UITexture>().height = 338;
                cream1.gameObject.GetComponent<UITexture>().width = 148;
                cream1.transform.localPosition = new Vector3(486f, -459f, 0);

                cream2.transform.localEulerAngles = new Vector3(0, 0, 0);
                cream2.gameObject.GetComponent<UITexture>().aspectRatio = 0.5168539f;
                cream2.gameObject.GetComponent<UITexture>().height = 356;
                cream2.gameObject.GetComponent<UITexture>().width = 184;
                cream2.transform.localPosition = new Vector3(479, -438, 0);

                waterDrops.transform.localEulerAngles = new Vector3(0, 0, 0);
                waterDrops.gameObject.GetComponent<UITexture>().aspectRatio = 0.6428571f;
                waterDrops.gameObject.GetComponent<UITexture>().height = 281;
                waterDrops.gameObject.GetComponent<UITexture>().width = 181;
                waterDrops.transform.localPosition = new Vector3(495, -475, 0);

                redNess.transform.localEulerAngles = new Vector3(0, 0, 0);
                redNess.gameObject.GetComponent<UITexture>().aspectRatio = 0.5124378f;
                redNess.gameObject.GetComponent<UITexture>().height = 402;
                redNess.gameObject.GetComponent<UITexture>().width = 206;
                redNess.transform.localPosition = new Vector3(471, -428, 0);

                // Injection markers for character 1's second pose, on either side of the tattoo
                // positions.
                injectionPoint.transform.localPosition = new Vector3(488f, -472f, 0f);
                injectionPoint1.transform.localPosition = new Vector3(430f, -402f, 0f);
            }
        }
        else if (GameManager.Instance.selectedCharacterIndex == 2)
        {
            // Character 2's body sprite is 969 × 1508. Ratio 969 / 1508 ≈ 0.6426 matches
            // 0.6425781.
            character.gameObject.GetComponent<UITexture>().aspectRatio = 0.6425781f;
            character.gameObject.GetComponent<UITexture>().height = 1508;
            character.gameObject.GetComponent<UITexture>().width = 969;
            if (GameManager.Instance.posNumber == 0)
            {
                // In pose 0 the tattoo area sits at negative x and negative y, around (-280,
                // -250).
                characterPosition = new Vector3 (249, 193, 0);

                if (GameManager.Instance.tattooNumber == 0)
                {
                    tattuPosition = new Vector3(-284f, -261f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 0.3636364f;
                    tattu.gameObject.GetComponent<UITexture>().height = 253;
                    tattu.gameObject.GetComponent<UITexture>().width = 92;

                }
                else if (GameManager.Instance.tattooNumber == 1)
                {
                    tattuPosition = new Vector3(-276f, -221f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 0.5983607f;
                    tattu.gameObject.GetComponent<UITexture>().height = 203;
                    tattu.gameObject.GetComponent<UITexture>().width = 121;
                }
                else if (GameManager.Instance.tattooNumber == 2)
                {
                    tattuPosition = new Vector3(-284f, -230f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 0.3038674f;
                    tattu.gameObject.GetComponent<UITexture>().height = 268;
                    tattu.gameObject.GetComponent<UITexture>().width = 81;

                }
                // Small tilts of 12 and 15 degrees on the swab and cream1. The remaining overlays
                // in this pose stay upright.
                cottonSawab.transform.localEulerAngles = new Vector3(0f, 0f, 12);
                cottonSawab.gameObject.GetComponent<UITexture>().aspectRatio = 0.4712644f;
                cottonSawab.gameObject.GetComponent<UITexture>().height = 279;
                cottonSawab.gameObject.GetComponent<UITexture>().width = 131;
                cottonSawab.transform.localPosition = new Vector3(-267f, -281, 0);

                cream1.transform.localEulerAngles = new Vector3(0f, 0f, 15);
                cream1.gameObject.GetComponent<UITexture>().aspectRatio = 0.4378698f;
                cream1.gameObject.GetComponent<UITexture>().height = 270;
                cream1.gameObject.GetComponent<UITexture>().width = 118;
                cream1.transform.localPosition = new Vector3(-274, -270, 0);

                cream2.transform.localEulerAngles = new Vector3(0, 0, 0);
                cream2.gameObject.GetComponent<UITexture>().aspectRatio = 0.5168539f;
                cream2.gameObject.GetComponent<UITexture>().height = 252;
                cream2.gameObject.GetComponent<UITexture>().width = 130;
                cream2.transform.localPosition = new Vector3(-291, -254, 0);

                waterDrops.transform.localEulerAngles = new Vector3(0, 0, 0);
                waterDrops.gameObject.GetComponent<UITexture>().aspectRatio = 0.6428571f;
                waterDrops.gameObject.GetComponent<UITexture>().height = 183;
                waterDrops.gameObject.GetComponent<UITexture>().width = 118;
                waterDrops.transform.localPosition = new Vector3(-277, -257, 0);

                redNess.transform.localEulerAngles = new Vector3(0, 0, 0);
                redNess.gameObject.GetComponent<UITexture>().aspectRatio = 0.5124378f;
                redNess.gameObject.GetComponent<UITexture>().height = 289;
                redNess.gameObject.GetComponent<UITexture>().width = 148;
                redNess.transform.localPosition = new Vector3(-281, -274, 0);



                // Injection markers for character 2, pose 0, up and to the left of the tattoo.
                injectionPoint.transform.localPosition = new Vector3(-307f, -233f, 0f);
                injectionPoint1.transform.localPosition = new Vector3(-336f, -205f, 0f);
            }
            else
            {
                // Character 2's second pose puts the tattoo area near (300, 0). The overlays below
                // are tilted by about 45 to 61 degrees.
                characterPosition = new Vector3(-238, -106, 0);

                if (GameManager.Instance.tattooNumber == 0)
                {
                    tattuPosition = new Vector3(323f, -33f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 1.369565f;
                    tattu.gameObject.GetComponent<UITexture>().height = 215;
                    tattu.gameObject.GetComponent<UITexture>().width = 294;
                }
                else if (GameManager.Instance.tattooNumber == 1)
                {
                    tattuPosition = new Vector3(302f, 0f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 1.103261f;
                    tattu.gameObject.GetComponent<UITexture>().height = 303;
                    tattu.gameObject.GetComponent<UITexture>().width = 334;
                }
                else if (GameManager.Instance.tattooNumber == 2)
                {
                    tattuPosition = new Vector3(297f, 17f, 0);
                    tattu.gameObject.GetComponent<UITexture>().aspectRatio = 1.247788f;
                    tattu.gameObject.GetComponent<UITexture>().height = 173;
                    tattu.gameObject.GetComponent<UITexture>().width = 216;

                }

                // Every overlay in this pose is rotated, with angles between 45 and 61 degrees.
                cottonSawab.transform.localEulerAngles = new Vector3(0, 0, 60);
                cottonSawab.gameObject.GetComponent<UITexture>().aspectRatio = 0.4712644f;
                cottonSawab.gameObject.GetComponent<UITexture>().height = 354;
                cottonSawab.gameObject.GetComponent<UITexture>().width = 167;
                cottonSawab.transform.localPosition = new Vector3(355, -25, 0);

                cream1.transform.localEulerAngles = new Vector3(0, 0, 60);
                cream1.gameObject.GetComponent<UITexture>().aspectRatio = 0.4378698f;
                cream1.gameObject.GetComponent<UITexture>().height = 323;
                cream1.gameObject.GetComponent<UITexture>().width = 141;
                cream1.transform.localPosition = new Vector3(343, -16, 0);

                cream2.transform.localEulerAngles = new Vector3(0, 0, 60);
                cream2.gameObject.GetComponent<UITexture>().aspectRatio = 0.5168539f;
                cream2.gameObject.GetComponent<UITexture>().height = 356;
                cream2.gameObject.GetComponent<UITexture>().width = 184;
                cream2.transform.localPosition = new Vector3(336, -26, 0);

                waterDrops.transform.localEulerAngles = new Vector3(0, 0, 45);
                waterDrops.gameObject.GetComponent<UITexture>().aspectRatio = 0.6428571f;
                waterDrops.gameObject.GetComponent<UITexture>().height = 224;
                waterDrops.gameObject.GetComponent<UITexture>().width = 144;
                waterDrops.transform.localPosition = new Vector3(380, -34, 0);

                redNess.transform.localEulerAngles = new Vector3(0, 0, 61);
                redNess.gameObject.GetComponent<UITexture>().aspectRatio = 0.5124378f;
                redNess.gameObject.GetComponent<UITexture>().height = 402;
                redNess.gameObject.GetComponent<UITexture>().width = 206;
                redNess.transform.localPosition = new Vector3(317, -22, 0);

                // Injection markers for character 2's second pose, one on each side of the tattoo.
                injectionPoint.transform.localPosition = new Vector3(388f, -28f, 0f);
                injectionPoint1.transform.localPosition = new Vector3(327f, 13f, 0f);
            }
        }

		// Applied after all branches, so an unmatched index or number still moves these objects,
		// to Vector3.zero.
		character.transform.localPosition = characterPosition;
		tattu.transform.localPosition = tattuPosition;

		// The string must match the literal tested in EnableMainTableItems exactly, spelling
		// included. Any other text makes that call do nothing.
		EnableMainTableItems("Treament1");

		// Locks all shelf items, then unlocks only the first step. Its hint gesture appears after
		// a one-second delay.
		EnableNextItem("CottonSwab");
		
	}

	/// <summary>
	/// Advances the table by stage name. Each stage activates the next grid, plays its first
	/// TweenPosition and plays the previous grid's second one. "Next" plays grid 2's second tween
	/// and shows the next button. An unknown name matches no branch and changes nothing.
	/// GetComponents returns tweens in their order on the GameObject, so that order decides which
	/// tween is [0] and which is [1].
	/// </summary>
	void EnableMainTableItems(string itemName)
	{
		if(itemName == "Treament1")
		{
			mainGrids[0].SetActive(true);
			SoundManager.Instance.PlayTableItemSound();
			// Grid 0 is activated before its tween plays, so the slide-in runs on an active
			// object.
			mainGrids[0].GetComponents<TweenPosition>()[0].PlayForward();
		}
		else if(itemName == "Treament2")
		{
			SoundManager.Instance.PlayTableItemSound();
			mainGrids[1].SetActive(true);
			// Grid 0's second tween plays in the same call as grid 1's first, so the two grids
			// move at the same time.
			mainGrids[0].GetComponents<TweenPosition>()[1].PlayForward();
			mainGrids[1].GetComponents<TweenPosition>()[0].PlayForward();
			
		}
		else if(itemName == "Treament3")
		{
			SoundManager.Instance.PlayTableItemSound();
			mainGrids[2].SetActive(true);
			mainGrids[1].GetComponents<TweenPosition>()[1].PlayForward();
			mainGrids[2].GetComponents<TweenPosition>()[0].PlayForward();
		}
		else if(itemName == "Next")
		{
			// No SetActive or sound here. The last grid is expected to be active already from
			// "Treament3".
			mainGrids[2].GetComponents<TweenPosition>()[1].PlayForward();
			nextButton.SetActive(true);
		}

	}

	/// <summary>
	/// Locks every shelf item, then unlocks the one named step. A name that matches no branch
	/// leaves everything locked and schedules no gesture.
	/// </summary>
	void EnableNextItem(string itemName)
	{
		for(int i=0; i<shelfItems.Length; i++)
		{
			// The item's BoxCollider, its TweenScale and its gesture hint are all turned off. Only
			// the branch below turns the chosen item's collider and tween back on.
			shelfItems[i].gameObject.GetComponent<BoxCollider>().enabled = false;
			shelfItems[i].gameObject.GetComponent<TweenScale>().enabled = false;

			shelfItemsGestures[i].SetActive(false);
		}

		if(itemName == "CottonSwab")
		{
			shelfItems[0].gameObject.GetComponent<BoxCollider>().enabled = true;
			shelfItems[0].gameObject.GetComponent<TweenScale>().enabled = true;

			gestureNumber = 0;
			// Invoke calls the method by its name as a string, so renaming ActiveGesture breaks
			// this silently. CottonSwab, Spray1 and Laser2 wait 1 second and the other steps 0.1
			// seconds.
			Invoke("ActiveGesture", 1f);
		}
		else if(itemName == "Injection")
		{
			shelfItems[1].gameObject.GetComponent<BoxCollider>().enabled = true;
			shelfItems[1].gameObject.GetComponent<TweenScale>().enabled = true;
			// The injection table's pulse is enabled together with the shelf item. Nothing here
			// disables it again, because the loop above only touches shelfItems.
			injectionTable.GetComponent<TweenScale>().enabled = true;
			gestureNumber = 1;
			Invoke("ActiveGesture", 0.1f);
		}
		else if(itemName == "Cream1")
		{
			// Cream1 enables the shelf item's TweenScale twice. The repeat has no further effect.
			shelfItems[2].gameObject.GetComponent<BoxCollider>().enabled = true;
			shelfItems[2].gameObject.GetComponent<TweenScale>().enabled = true;
			shelfItems[2].gameObject.GetComponent<TweenScale>().enabled = true;
			gestureNumber = 2;
			Invoke("ActiveGesture", 0.1f);
		}
		else if(itemName == "Spray1")
		{
			shelfItems[3].gameObject.GetComponent<BoxCollider>().enabled = true;
			shelfItems[3].gameObject.GetComponent<TweenScale>().enabled = true;
			gestureNumber = 3;
			Invoke("ActiveGesture", 1f);
		}
		else if(itemName == "Laser1")
		{
			shelfItems[4].gameObject.GetComponent<BoxCollider>().enabled = true;
			shelfItems[4].gameObject.GetComponent<TweenScale>().enabled = true;
			// Same pattern for the laser: its table copy starts scaling along with the shelf item.
			laserOnTable.GetComponent<TweenScale>().enabled = true;
			gestureNumber = 4;
			Invoke("ActiveGesture", 0.1f);
		}
        else if(itemName == "Spray2")
        {
            shelfItems[5].gameObject.GetComponent<BoxCollider>().enabled = true;
            shelfItems[5].gameObject.GetComponent<TweenScale>().enabled = true;
            // Spray2, Laser2 and Cream2 also each enable a matching table object's TweenScale.
            spray2OnTable.GetComponent<TweenScale>().enabled = true;
            gestureNumber = 5;
            Invoke("ActiveGesture", 0.1f);
        }
        else if(itemName == "Laser2")
        {
            shelfItems[6].gameObject.GetComponent<BoxCollider>().enabled = true;
            shelfItems[6].gameObject.GetComponent<TweenScale>().enabled = true;
            laser2OnTable.GetComponent<TweenScale>().enabled = true;
            gestureNumber = 6;
            Invoke("ActiveGesture", 1f);
        }
		else if(itemName == "IcePack")
		{
			// IcePack has no table object, so only the shelf item and its gesture are unlocked.
			shelfItems[7].gameObject.GetComponent<BoxCollider>().enabled = true;
			shelfItems[7].gameObject.GetComponent<TweenScale>().enabled = true;
			gestureNumber = 7;
			Invoke("ActiveGesture", 0.1f);
		}
		else if(itemName == "Cream2")
		{
			shelfItems[8].gameObject.GetComponent<BoxCollider>().enabled = true;
			shelfItems[8].gameObject.GetComponent<TweenScale>().enabled = true;
			cream2OnTable.GetComponent<TweenScale>().enabled = true;
			gestureNumber = 8;
			Invoke("ActiveGesture", 0.1f);
		}
	}

	/// <summary>
	/// Shows the gesture for gestureNumber and plays the tween pair for the current character and
	/// pose. The index is 2 × selectedCharacterIndex, plus 1 when posNumber &gt; 0. For example,
	/// character 1 in pose 3 uses index 3. Every gesture object therefore needs at least six
	/// TweenPosition and six TweenRotation components in matching order.
	/// </summary>
	void ActiveGesture()
	{
		// The gesture is activated before any tween plays. A character index outside 0 to 2, or a
		// negative posNumber, matches no branch, so the gesture shows without moving.
		shelfItemsGestures[gestureNumber].SetActive(true);


		// Pose 0 uses the even index and any positive pose uses the odd one. This matches the
		// two-layout split in Start.
		if(GameManager.Instance.selectedCharacterIndex == 0 && GameManager.Instance.posNumber == 0)
		{
			shelfItemsGestures[gestureNumber].GetComponents<TweenPosition>()[0].PlayForward();
			shelfItemsGestures[gestureNumber].GetComponents<TweenRotation>()[0].PlayForward();

		}
		else if(GameManager.Instance.selectedCharacterIndex == 0 && GameManager.Instance.posNumber > 0)
		{
			shelfItemsGestures[gestureNumber].GetComponents<TweenPosition>()[1].PlayForward();
			shelfItemsGestures[gestureNumber].GetComponents<TweenRotation>()[1].PlayForward();
		}
		else if(GameManager.Instance.selectedCharacterIndex == 1 && GameManager.Instance.posNumber == 0)
		{
			shelfItemsGestures[gestureNumber].GetComponents<TweenPosition>()[2].PlayForward();
			shelfItemsGestures[gestureNumber].GetComponents<TweenRotation>()[2].PlayForward();
		}
		else if(GameManager.Instance.selectedCharacterIndex == 1 && GameManager.Instance.posNumber > 0)
		{
			shelfItemsGestures[gestureNumber].GetComponents<TweenPosition>()[3].PlayForward();
			shelfItemsGestures[gestureNumber].GetComponents<TweenRotation>()[3].PlayForward();
		}
		else if(GameManager.Instance.selectedCharacterIndex == 2 && GameManager.Instance.posNumber == 0)
		{
			shelfItemsGestures[gestureNumber].GetComponents<TweenPosition>()[4].PlayForward();
			shelfItemsGestures[gestureNumber].GetComponents<TweenRotation>()[4].PlayForward();
		}
		else if(GameManager.Instance.selectedCharacterIndex == 2 && GameManager.Instance.posNumber > 0)
		{
			shelfItemsGestures[gestureNumber].GetComponents<TweenPosition>()[5].PlayForward();
			shelfItemsGestures[gestureNumber].GetComponents<TweenRotation>()[5].PlayForward();
		}

	}
	/// <summary>
	/// Stops the in-game loop sound before playing the button sound, then pushes the FinalScene
	/// state onto the navigation controller. Nothing in this class checks whether the treatment
	/// steps are finished before this runs.
	/// </summary>
	public void NextButtonClicked()
	{
		SoundManager.Instance.StopInGameLoop();
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.FinalScene);
	}
}
