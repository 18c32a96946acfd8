/*
 * Runs an upgrades screen where the player buys and equips four ships, graded by a stored bullet
 * level, and buys three levelled add-ons plus revives. Progress lives in PlayerPrefs, and coins
 * are read from and taken through the static MoneyManager. Start reloads the saved levels, the
 * revive count and the equipped ship, then reapplies that ship through ShipUpgradeController.
 * Update rereads PlayerPrefs every frame to recompute prices, labels and which buttons are
 * interactable, so the purchase handlers mostly just write PlayerPrefs and deduct coins and let
 * the next frame refresh the display. Select methods change highlight alpha and the visible
 * description, and Equip methods forward to the model controller and move the equipped label.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradesManager : MonoBehaviour {

	public GameObject faceBookContainer;
	public Button shipAButton;
	public Button shipBButton;
	public Button shipCButton;
	public Text buttonAText;
	public Text buttonBText;
	public Text buttonCText;
	public GameObject panel;
	public GameObject promptA;
	public GameObject promptB;
	public GameObject promptC;
	public Text promptAText;
	public Text promptBText;
	public Text promptCText;
	public GameObject yesButtonA;
	public GameObject yesButtonB;
	public GameObject yesButtonC;
	public Image image0;
	public Image imageA;
	public Image imageB;
	public Image imageC;
	public GameObject modelController;
	public GameObject mainMenuContainer;
	public Button ship0SelectButton;
	public Button shipASelectButton;
	public Button shipBSelectButton;
	public Button shipCSelectButton;
	public Button ship0EquipButton;
	public Button shipAEquipButton;
	public Button shipBEquipButton;
	public Button shipCEquipButton;
	public Text equipped0;
	public Text equippedA;
	public Text equippedB;
	public Text equippedC;
	public Text desc0;
	public Text descA;
	public Text descB;
	public Text descC;
	public Button next;
	public Button Previous;
	public GameObject EffenderMenuContainer;
	public GameObject OtherUpgradesContainer;
	public Image shoCkwaveImage;
	public Image AutobrakesImage;
	public Image revivesImage;
	public Image rktImage;
	public Text descSW;
	public Text descAB;
	public Text descRV;
	public Text descRKT;
	public Button shockWaveUpgradeButton;
	public Text swPriceText;
	public Text swLevelText;
	/// <summary>
	/// Level 0 to 3 mirrored from the "ShockWaveLevel" key; Update overwrites it from PlayerPrefs
	/// every frame, so a value set in the Inspector does not last.
	/// </summary>
	public float shockWaveLevel;
	public Text swNextUpgradeText;
	public Button AutoBrakesUpgradeButton;
	public Text ABPriceText;
	public Text ABLevelText;
	/// <summary>
	/// Mirrors "AutoBrakesLevel" and is refreshed by Update; unlike the other two add-on levels,
	/// Start does not load it.
	/// </summary>
	public float AutoBrakesLevel;
	public Text ABNextUpgradeText;
	public Camera myCamera;
	public Button rktUpgradeButton;
	public Text rktPriceText;
	public Text rktLevelText;
	/// <summary>
	/// Level 0 to 3 mirrored from "RktLevel", read in Start and reread every Update.
	/// </summary>
	public float rktLevel;
	public Text rktNextUpgradeText;
	/// <summary>
	/// Owned ship tier from the "BulletLevel" key: 0 for the starter ship, 1 to 3 for ships A to C.
	/// Update refreshes it, and ShowPromptB, ShowPromptC and the Select methods read the copy from
	/// the last frame.
	/// </summary>
	private int bulletLevel;
	/// <summary>
	/// Ship index 0 to 3 for ship 0, A, B or C; it is read only in Start, and nothing in this class
	/// writes "EquippedShip".
	/// </summary>
	private int equippedShip;
	private string bulletLevelKey = "BulletLevel";

	public Image revive;
	public Button reviveButton;
	public Text reviveText;
	public Text revivePrice;
	/// <summary>
	/// Number of stored revives; increaseRevive caps it at 3 and Update uses 3 as the maxed mark.
	/// </summary>
	public int reviveCount;

	/// <summary>
	/// Price of the next level of each add-on. Update resets these from the stored level (0 gives
	/// 10000, 1 gives 20000, 2 gives 40000), and at level 3 the last value stays but the button is
	/// disabled.
	/// </summary>
	private float swCurrentPrice = 10000;
	private float ABCurrentPrice = 10000;
	private float rktCurrentPrice = 10000;

	// Use this for initialization
	void Start () {
		// The default of 3 applies when no "Revives" key exists, so a first run starts with the
		// revive purchase already at its cap.
		reviveCount = PlayerPrefs.GetInt ("Revives", 3);
		PlayerPrefs.Save ();
		shockWaveLevel = PlayerPrefs.GetFloat ("ShockWaveLevel");
		rktLevel = PlayerPrefs.GetFloat ("RktLevel");
		// A missing key reads as 0, so with no saved choice ship 0 is equipped.
		equippedShip = PlayerPrefs.GetInt ("EquippedShip");


		// A stored value outside 0 to 3 matches no branch and leaves the model controller
		// untouched.
		if (equippedShip == 0) {
			EquipShip0 ();
		}
		if (equippedShip == 1) {
			EquipShipA ();
		}
		if (equippedShip == 2) {
			EquipShipB ();
		}
		if (equippedShip == 3) {
			EquipShipC ();
		}
	}
	// Update is called once per frame
	void Update () {



		// These checks use prices computed by the previous frame or by an upgrade method, because
		// this frame's prices are set further down. The else-if enables only below level 3, and
		// the maxed blocks later in this method disable the button again, so maxed wins.
		if (MoneyManager.coinNow < swCurrentPrice) {
			shockWaveUpgradeButton.GetComponent<Button> ().interactable = false;
		} else if (MoneyManager.coinNow >= swCurrentPrice && shockWaveLevel < 3) {
			shockWaveUpgradeButton.GetComponent<Button> ().interactable = true;
		}
	
		if (MoneyManager.coinNow < ABCurrentPrice) {
			AutoBrakesUpgradeButton.GetComponent<Button> ().interactable = false;
		} else if (MoneyManager.coinNow >= ABCurrentPrice && AutoBrakesLevel < 3) {
			AutoBrakesUpgradeButton.GetComponent<Button> ().interactable = true;
		}
	
		if (MoneyManager.coinNow < rktCurrentPrice) {
			rktUpgradeButton.GetComponent<Button> ().interactable = false;
		} else if (MoneyManager.coinNow >= rktCurrentPrice && rktLevel < 3) {
			rktUpgradeButton.GetComponent<Button> ().interactable = true;
		}


		// Deactivating this GameObject also stops Update from running until something reactivates
		// it.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			gameObject.SetActive (false);
		}

		// Each tier marks every lower paid ship as purchased and enables its equip button. For
		// example, tier 2 disables the buy buttons of A and B and enables equip for 0, A and B.
		// Values above 3 match no branch.
		bulletLevel = PlayerPrefs.GetInt (bulletLevelKey);
		// At tier 0 only the starter ship's equip button is enabled here; the others are not
		// disabled by this block.
		if (bulletLevel == 0) {
			ship0EquipButton.GetComponent<Button> ().interactable = true;
		}
		if (bulletLevel == 1) {
			shipAButton.GetComponent<Button>().interactable = false;
			buttonAText.text = "Purchased";
			buttonAText.fontSize = 13;
			ship0EquipButton.GetComponent<Button>().interactable = true;
			shipAEquipButton.GetComponent<Button>().interactable = true;
		
		} else if (bulletLevel == 2) {
			shipAButton.GetComponent<Button>().interactable = false;
			shipBButton.GetComponent<Button>().interactable = false;
			buttonBText.text = "Purchased";
			buttonBText.fontSize = 13;
			shipAButton.GetComponent<Button>().interactable = false;
			buttonAText.text = "Purchased";
			buttonAText.fontSize = 13;
			ship0EquipButton.GetComponent<Button>().interactable = true;
			shipAEquipButton.GetComponent<Button>().interactable = true;
			shipBEquipButton.GetComponent<Button>().interactable = true;

		} else if (bulletLevel == 3) {
			shipAButton.GetComponent<Button>().interactable = false;
			shipBButton.GetComponent<Button>().interactable = false;
			shipCButton.GetComponent<Button>().interactable = false;
			buttonCText.text = "Purchased";
			buttonCText.fontSize = 13;

			shipAButton.GetComponent<Button>().interactable = false;
			shipBButton.GetComponent<Button>().interactable = false;
			buttonBText.text = "Purchased";
			buttonBText.fontSize = 13;
			shipAButton.GetComponent<Button>().interactable = false;
			buttonAText.text = "Purchased";
			buttonAText.fontSize = 13;
			ship0EquipButton.GetComponent<Button>().interactable = true;
			shipAEquipButton.GetComponent<Button>().interactable = true;
			shipBEquipButton.GetComponent<Button>().interactable = true;
			shipCEquipButton.GetComponent<Button>().interactable = true;
		
		}
		// Rereading here lets a level written by ShockWaveUpgrade show on the next frame.
		shockWaveLevel = PlayerPrefs.GetFloat ("ShockWaveLevel");
	
		// Price table for the next level: stored level 1 gives 20000, shown below as "20000$".
		if (shockWaveLevel == 0) {
			swCurrentPrice = 10000;
		}
		if (shockWaveLevel == 1) {
			swCurrentPrice = 20000;
		}
		if (shockWaveLevel == 2) {
			swCurrentPrice = 40000;
		}
	
		// From level 3 up the price reads "MAXED", the button is disabled and the next-upgrade
		// text is hidden.
		if (shockWaveLevel >= 3) {
			swPriceText.text = "MAXED";
			shockWaveUpgradeButton.GetComponent<Button> ().interactable = false;
			swNextUpgradeText.gameObject.SetActive (false);
		}
		if (shockWaveLevel < 3) {
			swPriceText.text = swCurrentPrice + "$";
		}
		// The float concatenates without decimals for whole values, so level 2 shows "Level 2".
		// The block below replaces level 0 with "Not Equipped" at a smaller font.
		swLevelText.text = "Level " + shockWaveLevel;
	
		if (shockWaveLevel == 0) {
			swLevelText.text = "Not Equipped";
			swLevelText.fontSize = 14;
		} else {
			swLevelText.fontSize = 20;
		}
		// A revive costs 5000. With exactly 5000 coins neither branch runs and the button keeps
		// its previous state.
		if (MoneyManager.coinNow < 5000) {
			reviveButton.GetComponent<Button> ().interactable = false;
		} else if (MoneyManager.coinNow > 5000 && reviveCount<3) {
			reviveButton.GetComponent<Button> ().interactable = true;
		}
	
		// Running after the coin check, this makes a full stock of 3 disable the button even when
		// coins suffice.
		if (reviveCount >= 3) {
			revivePrice.text = "MAXED";
			reviveButton.GetComponent<Button> ().interactable = false;
		} else {
			revivePrice.text = "5,000$";
		}
	
		reviveText.text = "x" + reviveCount;
	
		// Same price table, label and maxed rules as the shock wave block, applied to the auto
		// brakes key.
		AutoBrakesLevel = PlayerPrefs.GetFloat ("AutoBrakesLevel");
		if (AutoBrakesLevel == 0) {
			ABCurrentPrice = 10000;
		}
		if (AutoBrakesLevel == 1) {
			ABCurrentPrice = 20000;
		}
		if (AutoBrakesLevel == 2) {
			ABCurrentPrice = 40000;
		}
	
		if (AutoBrakesLevel >= 3) {
			ABPriceText.text = "MAXED";
			AutoBrakesUpgradeButton.GetComponent<Button> ().interactable = false;
			ABNextUpgradeText.gameObject.SetActive (false);
		}
		if (AutoBrakesLevel < 3) {
			ABPriceText.text = ABCurrentPrice + "$";
		}
		ABLevelText.text = "Level " + AutoBrakesLevel;
	
		if (AutoBrakesLevel == 0) {
			ABLevelText.text = "Not Equipped";
			ABLevelText.fontSize = 14;
		} else {
			ABLevelText.fontSize = 20;
		}
		// Same pattern again for rockets, keyed "RktLevel".
		rktLevel = PlayerPrefs.GetFloat ("RktLevel");
		if (rktLevel == 0) {
			rktCurrentPrice = 10000;
		}
		if (rktLevel == 1) {
			rktCurrentPrice = 20000;
		}
		if (rktLevel == 2) {
			rktCurrentPrice = 40000;
		}
	
		if (rktLevel >= 3) {
			rktPriceText.text = "MAXED";
			rktUpgradeButton.GetComponent<Button> ().interactable = false;
			rktNextUpgradeText.gameObject.SetActive (false);
		}
		if (rktLevel < 3) {
			rktPriceText.text = rktCurrentPrice + "$";
		}
		rktLevelText.text = "Level " + rktLevel;
	
		if (rktLevel == 0) {
			rktLevelText.text = "Not Equipped";
			rktLevelText.fontSize = 14;
		} else {
			rktLevelText.fontSize = 20;
		}

	}

	/// <summary>
	/// The prompt opens in every case, and the Yes button appears only with at least 50000 coins;
	/// no ownership prerequisite is checked for this first ship.
	/// </summary>
	public void ShowPromptA() {
		promptA.gameObject.SetActive (true);
		if (MoneyManager.coinNow < 50000) {
			promptAText.text = "You don't have enough Coins";
			yesButtonA.gameObject.SetActive (false);
		} else {
			promptAText.text = "You are about to purchase an upgrade to Bumblebee,This will cost 50,000 cosmic coins, Are you sure?";
			yesButtonA.gameObject.SetActive (true);
		}
	}
	/// <summary>
	/// The Whippet costs 200,000 and is offered only while exactly Bumblebee is owned
	/// (bulletLevel == 1). With too few coins, the coin message takes precedence over the missing
	/// prerequisite.
	/// </summary>
	public void ShowPromptB() {
		promptB.gameObject.SetActive (true);

		if (MoneyManager.coinNow < 200000) {
			promptBText.text = "You don't have enough Coins";
			yesButtonB.gameObject.SetActive (false);
		} else if (MoneyManager.coinNow >= 200000 && bulletLevel == 1) {
			promptBText.text = "You are about to purchase an upgrade to The Whippet,This will cost 200,000 cosmic coins, Are you sure?";
			yesButtonB.gameObject.SetActive (true);
		} else if (MoneyManager.coinNow >= 200000 && bulletLevel < 1) {
			promptBText.text = "You need to upgrade to Bumblebee First!";
			yesButtonB.gameObject.SetActive (false);
		}
	}
	/// <summary>
	/// The Maximus G costs 800,000 and is offered only while exactly The Whippet is owned
	/// (bulletLevel == 2). The checks run in the same order as in ShowPromptB.
	/// </summary>
	public void ShowPromptC() {
		promptC.gameObject.SetActive (true);

		if (MoneyManager.coinNow < 800000) {
			promptCText.text = "You don't have enough Coins";
			yesButtonC.gameObject.SetActive (false);
		} else if (MoneyManager.coinNow >= 800000 && bulletLevel == 2) {
			promptCText.text = "You are about to purchase an upgrade to The Maximus G,This will cost 800,000 cosmic coins, Are you sure?";
			yesButtonC.gameObject.SetActive (true);
		} else if (MoneyManager.coinNow >= 800000 && bulletLevel < 2) {
			promptCText.text = "You need to upgrade to The Whippet First!";
			yesButtonC.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// The Hide methods only close their prompt; the Yes button visibility stays until the next
	/// Show call sets it.
	/// </summary>
	public void HidePromptA() {
		promptA.gameObject.SetActive (false);
		
	}
	public void HidePromptB() {
		promptB.gameObject.SetActive (false);
		
	}
	public void HidePromptC() {
		promptC.gameObject.SetActive (false);
		
	}
	
	/// <summary>
	/// Writes tier 1 directly rather than incrementing, saves, takes 50000, closes the prompt and
	/// asks the model controller to switch models; the next Update then marks Bumblebee purchased.
	/// </summary>
	public void UpgradeShipA() {
		if (MoneyManager.coinNow > 10000) {
			PlayerPrefs.SetInt (bulletLevelKey, 1);
			PlayerPrefs.Save ();
			MoneyManager.DecreaseCoins (50000);
			promptA.gameObject.SetActive (false);
			modelController.GetComponent<ShipUpgradeController> ().SwitchModel ();
		}
		// The buy button is disabled even when the coin guard fails; once the tier is at least 1,
		// Update also disables it every frame.
		shipAButton.GetComponent<Button>().interactable = false;
	}
	/// <summary>
	/// Same sequence for tier 2, taking 200000 and closing prompt B.
	/// </summary>
	public void UpgradeShipB() {
		if (MoneyManager.coinNow > 50000) {
			PlayerPrefs.SetInt (bulletLevelKey, 2);
			PlayerPrefs.Save ();
			MoneyManager.DecreaseCoins (200000);
			promptB.gameObject.SetActive (false);
			modelController.GetComponent<ShipUpgradeController> ().SwitchModel ();
		}
		shipBButton.GetComponent<Button>().interactable = false;
	}
	/// <summary>
	/// Same sequence for tier 3, taking 800000 and closing prompt C.
	/// </summary>
	public void UpgradeShipC() {
		if (MoneyManager.coinNow > 150000) {
			PlayerPrefs.SetInt (bulletLevelKey, 3);
			PlayerPrefs.Save ();
			MoneyManager.DecreaseCoins (800000);
			promptC.gameObject.SetActive (false);
			modelController.GetComponent<ShipUpgradeController> ().SwitchModel ();
		}
		shipCButton.GetComponent<Button>().interactable = false;
	}

	/// <summary>
	/// Leaves the upgrades screen by hiding the panel and turning the main menu and
	/// faceBookContainer back on.
	/// </summary>
	public void disableUpgradesMenu() {
		panel.gameObject.SetActive (false);
		mainMenuContainer.SetActive (true);
		faceBookContainer.SetActive (true);
	}
	public void SelectShip0() {
		// The starter ship needs no purchase, so its equip button is shown without a tier check
		// while the other three are hidden.
		ship0EquipButton.gameObject.SetActive(true);
		shipAEquipButton.gameObject.SetActive(false);
		shipBEquipButton.gameObject.SetActive(false);
		shipCEquipButton.gameObject.SetActive(false);


		desc0.gameObject.SetActive (true);
		descA.gameObject.SetActive (false);
		descB.gameObject.SetActive (false);
		descC.gameObject.SetActive (false);

		// Color is a struct, so each copy has its alpha changed and is then assigned back to the
		// image; the selected ship gets alpha 1 and the rest get 0.5.
		Color color0 = image0.GetComponent<Image>().color;
		Color colorA = imageA.GetComponent<Image>().color;
		Color colorB = imageB.GetComponent<Image>().color;
		Color colorC = imageC.GetComponent<Image>().color;
		color0.a = 1f;
		colorA.a = .5f;
		colorB.a = .5f;
		colorC.a = .5f;
		image0.color = color0;
		imageA.color = colorA;
		imageB.color = colorB;
		imageC.color = colorC;
		print ("cf is " + color0.a);

		

	}
	public void EquipShip0() {
		// Model switching is delegated to ShipUpgradeController; here only the equipped label
		// moves to ship 0, and "EquippedShip" is not written.
		modelController.GetComponent<ShipUpgradeController>().EquipShip0();

		equipped0.gameObject.SetActive (true);
		equippedA.gameObject.SetActive (false);
		equippedB.gameObject.SetActive (false);
		equippedC.gameObject.SetActive (false);
	}
	public void SelectShipA() {
		ship0EquipButton.gameObject.SetActive(false);
		// The equip button appears only once this ship is owned. bulletLevel holds the value read by the
		// last Update.
		if (bulletLevel>=1) {
			shipAEquipButton.gameObject.SetActive(true);
		}
		shipBEquipButton.gameObject.SetActive(false);
		shipCEquipButton.gameObject.SetActive(false);
		Color color0 = image0.GetComponent<Image>().color;
		Color colorA = imageA.GetComponent<Image>().color;
		Color colorB = imageB.GetComponent<Image>().color;
		Color colorC = imageC.GetComponent<Image>().color;
		color0.a = .5f;
		colorA.a = 1f;
		colorB.a = .5f;
		colorC.a = .5f;
		image0.color = color0;
		imageA.color = colorA;
		imageB.color = colorB;
		imageC.color = colorC;

		desc0.gameObject.SetActive (false);
		descA.gameObject.SetActive (true);
		descB.gameObject.SetActive (false);
		descC.gameObject.SetActive (false);
	}
	public void EquipShipA() {
		// Forwards to the controller's ship A equip and shows only the equippedA label.
		modelController.GetComponent<ShipUpgradeController>().EquipShipA();

		equipped0.gameObject.SetActive (false);
		equippedA.gameObject.SetActive (true);
		equippedB.gameObject.SetActive (false);
		equippedC.gameObject.SetActive (false);
	}
	public void SelectShipB() {
		ship0EquipButton.gameObject.SetActive(false);
		shipAEquipButton.gameObject.SetActive(false);
		// Ship B's equip button appears only from tier 2; below that, selecting B leaves all four
		// equip buttons hidden.
		if (bulletLevel>=2) {
			shipBEquipButton.gameObject.SetActive(true);
		}
		shipCEquipButton.gameObject.SetActive(false);
		Color color0 = image0.GetComponent<Image>().color;
		Color colorA = imageA.GetComponent<Image>().color;
		Color colorB = imageB.GetComponent<Image>().color;
		Color colorC = imageC.GetComponent<Image>().color;
		color0.a = .5f;
		colorA.a = .5f;
		colorB.a = 1f;
		colorC.a = .5f;
		image0.color = color0;
		imageA.color = colorA;
		imageB.color = colorB;
		imageC.color = colorC;

		desc0.gameObject.SetActive (false);
		descA.gameObject.SetActive (false);
		descB.gameObject.SetActive (true);
		descC.gameObject.SetActive (false);
	}
	public void EquipShipB() {
		// Forwards to the controller's ship B equip and shows only the equippedB label.
		modelController.GetComponent<ShipUpgradeController>().EquipShipB();

		equipped0.gameObject.SetActive (false);
		equippedA.gameObject.SetActive (false);
		equippedB.gameObject.SetActive (true);
		equippedC.gameObject.SetActive (false);
	}
	public void SelectShipC() {
		ship0EquipButton.gameObject.SetActive(false);
		shipAEquipButton.gameObject.SetActive(false);
		shipBEquipButton.gameObject.SetActive(false);
		// Ship C's equip button needs tier 3, the highest tier Update recognises.
		if (bulletLevel>=3) {
			shipCEquipButton.gameObject.SetActive(true);
		}
		Color color0 = image0.GetComponent<Image>().color;
		Color colorA = imageA.GetComponent<Image>().color;
		Color colorB = imageB.GetComponent<Image>().color;
		Color colorC = imageC.GetComponent<Image>().color;
		color0.a = .5f;
		colorA.a = .5f;
		colorB.a = .5f;
		colorC.a = 1f;
		image0.color = color0;
		imageA.color = colorA;
		imageB.color = colorB;
		imageC.color = colorC;

		desc0.gameObject.SetActive (false);
		descA.gameObject.SetActive (false);
		descB.gameObject.SetActive (false);
		descC.gameObject.SetActive (true);
	}
	public void EquipShipC() {
		// Forwards to the controller's ship C equip and shows only the equippedC label.
		modelController.GetComponent<ShipUpgradeController>().EquipShipC();

		equipped0.gameObject.SetActive (false);
		equippedA.gameObject.SetActive (false);
		equippedB.gameObject.SetActive (false);
		equippedC.gameObject.SetActive (true);
	}

	/// <summary>
	/// The two containers are toggled as a pair, so exactly one of the two upgrade lists is visible
	/// after either call.
	/// </summary>
	public void ShowOtherUpgrades() {
		OtherUpgradesContainer.gameObject.SetActive (true);
		EffenderMenuContainer.gameObject.SetActive (false);
	}
	public void ShowEffenderUpgrades() {
		OtherUpgradesContainer.gameObject.SetActive (false);
		EffenderMenuContainer.gameObject.SetActive (true);
	}
	/// <summary>
	/// Add-on highlights use alpha 1 for the selected item and 0.3 for the others, a stronger dim
	/// than the 0.5 used for ships, and the matching description is shown alone.
	/// </summary>
	public void ShockWaveSelected() {
		Color shockWaveImageColor = shoCkwaveImage.GetComponent<Image>().color;
		Color AutoBrakesImageColor = AutobrakesImage.GetComponent<Image>().color;
		Color revivesImageColor = revivesImage.GetComponent<Image>().color;
		Color rktColor = rktImage.GetComponent<Image>().color;
		shockWaveImageColor.a = 1f;
		AutoBrakesImageColor.a = .3f;
		revivesImageColor.a = .3f;
		rktColor.a = .3f;
		shoCkwaveImage.color = shockWaveImageColor;
		AutobrakesImage.color = AutoBrakesImageColor;
		revivesImage.color = revivesImageColor;
		rktImage.color = rktColor;

		descSW.gameObject.SetActive (true);
		descAB.gameObject.SetActive (false);
		descRV.gameObject.SetActive (false);
		descRKT.gameObject.SetActive (false);
		
	}
	/// <summary>
	/// Same highlight scheme with auto brakes as the selected item.
	/// </summary>
	public void AutoBrakesSelected() {
		Color shockWaveImageColor = shoCkwaveImage.GetComponent<Image>().color;
		Color AutoBrakesImageColor = AutobrakesImage.GetComponent<Image>().color;
		Color revivesImageColor = revivesImage.GetComponent<Image>().color;
		Color rktColor = rktImage.GetComponent<Image>().color;
		shockWaveImageColor.a = .3f;
		AutoBrakesImageColor.a = 1f;
		revivesImageColor.a = .3f;
		rktColor.a = .3f;
		shoCkwaveImage.color = shockWaveImageColor;
		AutobrakesImage.color = AutoBrakesImageColor;
		revivesImage.color = revivesImageColor;
		rktImage.color = rktColor;
		

		descSW.gameObject.SetActive (false);
		descAB.gameObject.SetActive (true);
		descRV.gameObject.SetActive (false);
		descRKT.gameObject.SetActive (false);
		
	}
	/// <summary>
	/// Same highlight scheme with rockets as the selected item.
	/// </summary>
	public void RktsSelected() {
		Color shockWaveImageColor = shoCkwaveImage.GetComponent<Image>().color;
		Color AutoBrakesImageColor = AutobrakesImage.GetComponent<Image>().color;
		Color revivesImageColor = revivesImage.GetComponent<Image>().color;
		Color rktColor = rktImage.GetComponent<Image>().color;
		shockWaveImageColor.a = .3f;
		AutoBrakesImageColor.a = .3f;
		revivesImageColor.a = .3f;
		rktColor.a = 1f;
		shoCkwaveImage.color = shockWaveImageColor;
		AutobrakesImage.color = AutoBrakesImageColor;
		revivesImage.color = revivesImageColor;
		rktImage.color = rktColor;

		descSW.gameObject.SetActive (false);
		descAB.gameObject.SetActive (false);
		descRV.gameObject.SetActive (false);
		descRKT.gameObject.SetActive (true);
		
	}

	/// <summary>
	/// Same highlight scheme with revives as the selected item.
	/// </summary>
	public void RevivesSelected() {
		Color shockWaveImageColor = shoCkwaveImage.GetComponent<Image>().color;
		Color AutoBrakesImageColor = AutobrakesImage.GetComponent<Image>().color;
		Color revivesImageColor = revivesImage.GetComponent<Image>().color;
		Color rktColor = rktImage.GetComponent<Image>().color;
		shockWaveImageColor.a = .3f;
		AutoBrakesImageColor.a = .3f;
		revivesImageColor.a = 1f;
		rktColor.a = .3f;
		shoCkwaveImage.color = shockWaveImageColor;
		AutobrakesImage.color = AutoBrakesImageColor;
		revivesImage.color = revivesImageColor;
		rktImage.color = rktColor;

		descSW.gameObject.SetActive (false);
		descAB.gameObject.SetActive (false);
		descRV.gameObject.SetActive (true);
		descRKT.gameObject.SetActive (false);
	}

	/// <summary>
	/// Starts from the stored level rather than the field, so the cost follows what is saved. The
	/// new level picks the charge: reaching 1 costs 10000, 2 costs 20000 and 3 costs 40000, and it
	/// also sets the next price Update will compare against.
	/// </summary>
	public void ShockWaveUpgrade() {
		shockWaveLevel = PlayerPrefs.GetFloat ("ShockWaveLevel");
		shockWaveLevel += 1;
		PlayerPrefs.SetFloat ("ShockWaveLevel",shockWaveLevel);
		if (shockWaveLevel > 3) {
			shockWaveLevel = 3;
		}
		if (shockWaveLevel == 1) {
			PlayerPrefs.SetFloat ("ShockWaveLevel", shockWaveLevel);
			print ("ShockWave Level is " + shockWaveLevel);
			MoneyManager.DecreaseCoins (10000);
			swCurrentPrice = 20000;
		}
		if (shockWaveLevel == 2) {
			PlayerPrefs.SetFloat ("ShockWaveLevel", shockWaveLevel);
			print ("ShockWave Level is " + shockWaveLevel);
			MoneyManager.DecreaseCoins (20000);
			swCurrentPrice = 40000;
		}
		if (shockWaveLevel == 3) {
			PlayerPrefs.SetFloat ("ShockWaveLevel", shockWaveLevel);
			print ("ShockWave Level is " + shockWaveLevel);
			MoneyManager.DecreaseCoins (40000);
		}
		// Saving here flushes the new level, which Update rereads on the next frame to refresh
		// price and label.
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Same increment, cost table and next-price update as ShockWaveUpgrade, keyed
	/// "AutoBrakesLevel".
	/// </summary>
	public void AutoBrakesUpgrade() {
		AutoBrakesLevel = PlayerPrefs.GetFloat ("AutoBrakesLevel");
		AutoBrakesLevel += 1;
		PlayerPrefs.SetFloat ("AutoBrakesLevel",AutoBrakesLevel);
		if (AutoBrakesLevel > 3) {
			AutoBrakesLevel = 3;
		}
		if (AutoBrakesLevel == 1) {
			PlayerPrefs.SetFloat ("AutoBrakesLevel", AutoBrakesLevel);
			print ("Auto Brakes Level is " + AutoBrakesLevel);
			MoneyManager.DecreaseCoins (10000);
			ABCurrentPrice = 20000;
		}
		if (AutoBrakesLevel == 2) {
			PlayerPrefs.SetFloat ("AutoBrakesLevel", AutoBrakesLevel);
			print ("Auto Brakes Level is " + AutoBrakesLevel);
			MoneyManager.DecreaseCoins (20000);
			ABCurrentPrice = 40000;
		}
		if (AutoBrakesLevel == 3) {
			PlayerPrefs.SetFloat ("AutoBrakesLevel", AutoBrakesLevel);
			print ("Auto Break Level is " + AutoBrakesLevel);
			MoneyManager.DecreaseCoins (40000);
		}
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Same increment, cost table and next-price update, keyed "RktLevel".
	/// </summary>
	public void RktUpgrade() {
		rktLevel = PlayerPrefs.GetFloat ("RktLevel");
		rktLevel += 1;	
		PlayerPrefs.SetFloat ("RktLevel",rktLevel);
		if (rktLevel > 3) {
			rktLevel = 3;
		}
		if (rktLevel == 1) {
			PlayerPrefs.SetFloat ("RktLevel", rktLevel);
			print ("Rocket Level is " + rktLevel);
			MoneyManager.DecreaseCoins (10000);
			rktCurrentPrice = 20000;
		}
		if (rktLevel == 2) {
			PlayerPrefs.SetFloat ("RktLevel", rktLevel);
			print ("Rocket Level is " + rktLevel);
			MoneyManager.DecreaseCoins (20000);
			rktCurrentPrice = 40000;
		}
		if (rktLevel == 3) {
			PlayerPrefs.SetFloat ("RktLevel", rktLevel);
			print ("Rocket Level is " + rktLevel);
			MoneyManager.DecreaseCoins (40000);
		}
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Adds one revive capped at 3, saves the count and takes 5000 coins. Update then shows "x"
	/// plus the new count and disables the button at 3.
	/// </summary>
	public void increaseRevive() {
		reviveCount += 1;
		if (reviveCount > 3) {
			reviveCount= 3;
		}
		PlayerPrefs.SetInt ("Revives", reviveCount);
		PlayerPrefs.Save ();
		MoneyManager.DecreaseCoins (5000);



	}
}
