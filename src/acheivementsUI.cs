/*
 * Builds a stats screen from values saved in PlayerPrefs, all in one pass when Start runs. It
 * reads 27 stored flags under keys a1 to a27 and turns them into a weighted rank. From that rank
 * it picks one of the eleven o objects and fills a promotion bar and a rank label. It then reads
 * several saved totals and, for each of the 27 flag slots, fills a slider and a text with the
 * total capped at a threshold, and dims or brightens an object by whether its flag is set. Nothing
 * is read again after Start, so later changes to the saved values show only when the component
 * starts again.
 */
using UnityEngine;
using UnityEngine.UI;

public class acheivementsUI : MonoBehaviour {

	/// <summary>
	/// Each of a1 to a27 must carry a CanvasGroup, since Start calls
	/// GetComponent&lt;CanvasGroup&gt;() on it and sets its alpha to 0.4 when the matching flag is
	/// 0 and to 1 otherwise.
	/// </summary>
	public GameObject a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15, a16, a17, a18, a19, a20, a21, a22, a23,
			a24, a25, a26, a27;
	/// <summary>
	/// Start activates at most one of these, chosen by which nine-point band the rank falls in; it
	/// never deactivates any, so the others keep whatever active state the scene gives them.
	/// </summary>
	public GameObject o1, o2, o3, o4, o5, o6, o7, o8, o9, o10, o11;
	/// <summary>
	/// Each slider shows progress toward one fixed threshold; Start assigns maxValue before value
	/// so the value is clamped against the threshold rather than the slider's earlier range.
	/// </summary>
	public Slider s1, s2, s3, s4, s5, s6, s7, s8, s9, s10, s11, s12, s13, s14, s15, s16, s17, s18, s19, s20, s21, s22, s23, s24, s25, s26, s27;
	public Slider promotion;
	/// <summary>
	/// Each text shows the current total, or the threshold itself once the total reaches it.
	/// </summary>
	public Text t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11, t12, t13, t14, t15, t16, t17, t18, t19, t20, t21, t22, t23, t24, t25, t26, t27;
	/// <summary>
	/// The GameObject behind each of these is shown only when the matching flag is nonzero and
	/// hidden when it is 0.
	/// </summary>
	public Text c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11, c12, c13, c14, c15, c16, c17, c18, c19, c20, c21, c22, c23, c24, c25, c26, c27;
	public Text ranks;
	/// <summary>
	/// Copies of the stored flags a1 to a27; a key that was never saved reads as 0.
	/// </summary>
	public int b1, b2, b3, b4, b5, b6, b7, b8, b9, b10, b11, b12, b13, b14, b15, b16, b17, b18, b19, b20, b21, b22, b23, b24, b25, b26, b27;
	/// <summary>
	/// Position within the current nine-point band, from 1 to 9. When rank is 0 no band matches, so
	/// p keeps the value it already had.
	/// </summary>
	public int p;
	float totalEnemies0;
	float totalEnemies1;
	float totalEnemies2;
	float totalEnemies3;
	float totalTime;
	float totalNearMiss;
	float highestComboStreak;
	float highestWaveStreak;
	int totalShockwaves;
	/// <summary>
	/// Weighted sum of the flags, computed once in Start and shown in the ranks label.
	/// </summary>
	public int rank;

	/// <summary>
	/// Unity calls this once before the first frame. The rank must be summed before the band
	/// checks, and each slider's maxValue set before its value.
	/// </summary>
	void Start () {

		b1 = PlayerPrefs.GetInt ("a1");
		b2 = PlayerPrefs.GetInt ("a2");
		b3 = PlayerPrefs.GetInt ("a3");
		b4 = PlayerPrefs.GetInt ("a4");
		b5 = PlayerPrefs.GetInt ("a5");
		b6 = PlayerPrefs.GetInt ("a6");
		b7 = PlayerPrefs.GetInt ("a7");
		b8 = PlayerPrefs.GetInt ("a8");
		b9 = PlayerPrefs.GetInt ("a9");
		b10 = PlayerPrefs.GetInt ("a10");
		b11 = PlayerPrefs.GetInt ("a11");
		b12 = PlayerPrefs.GetInt ("a12");
		b13 = PlayerPrefs.GetInt ("a13");
		b14 = PlayerPrefs.GetInt ("a14");
		b15 = PlayerPrefs.GetInt ("a15");
		b16 = PlayerPrefs.GetInt ("a16");
		b17 = PlayerPrefs.GetInt ("a17");
		b18 = PlayerPrefs.GetInt ("a18");
		b19 = PlayerPrefs.GetInt ("a19");
		b20 = PlayerPrefs.GetInt ("a20");
		b21 = PlayerPrefs.GetInt ("a21");
		b22 = PlayerPrefs.GetInt ("a22");
		b23 = PlayerPrefs.GetInt ("a23");
		b24 = PlayerPrefs.GetInt ("a24");
		b25 = PlayerPrefs.GetInt ("a25");
		b26 = PlayerPrefs.GetInt ("a26");
		b27 = PlayerPrefs.GetInt ("a27");
		// Each group of three flags is weighted 1, 4 and 6, so a group with all three set adds 11.
		// For example, a1, a2 and a3 set to 1 with the rest 0 gives 1 + 4 + 6 = 11. A flag stored
		// as a value other than 0 or 1 multiplies its weight.
		rank = b1 * 1 + b2 * 4 + b3 * 6 + b4 * 1 + b5 * 4 + b6 * 6 + b7 * 1 + b8 * 4 + b9 * 6 +
				b10 * 1 + b11 * 4 + b12 * 6 + b13 * 1 + b14 * 4 + b15 * 6 + b16 * 1 + b17 * 4 + b18 * 6 +
				b19 * 1 + b20 * 4 + b21 * 6 + b22 * 1 + b23 * 4 + b24 * 6 + b25 * 1 + b26 * 4 + b27 * 6;
		// The bands are nine wide and do not overlap, so at most one branch runs, and p is rank
		// minus the band's lower bound. Rank 11 falls in 10 to 18, activates o2 and gives p = 2;
		// rank 27 activates o3 with p = 9.
		if (rank > 0 && rank <= 9) {
			o1.SetActive (true);
			p = rank;
		}
		if (rank > 9 && rank <= 18) {
			o2.SetActive (true);
			p = rank - 9;
		}
		if (rank > 18 && rank <= 27) {
			o3.SetActive (true);
			p = rank - 18;
		}
		if (rank > 27 && rank <= 36) {
			o4.SetActive (true);
			p = rank - 27;
		}
		if (rank > 36 && rank <= 45) {
			o5.SetActive (true);
			p = rank - 36;
		}
		if (rank > 45 && rank <= 54) {
			o6.SetActive (true);
			p = rank - 45;
		}
		if (rank > 54 && rank <= 63) {
			o7.SetActive (true);
			p = rank - 54;
		} 
		if (rank > 63 && rank <= 72) {
			o8.SetActive (true);
			p = rank - 63;
		} 
		if (rank > 72 && rank <= 81) {
			o9.SetActive (true);
			p = rank - 72;
		} 
		if (rank > 81 && rank <= 90) {
			o10.SetActive (true);
			p = rank - 81;
		}
		// Ranks from 91 up to the maximum of 99 switch on o11.
		if (rank > 90) {
			o11.SetActive (true);
			p = rank - 90;
		}
		// maxValue first, as for the bars below: a Slider clamps value to its current range.
		promotion.maxValue = 9;
		promotion.value = p;
		ranks.text = rank.ToString ();

		// Enemies destroyed
		totalEnemies0 = PlayerPrefs.GetFloat("TotalEnemies0");
		// A value above maxValue leaves the bar full, and the text branch below caps the label the
		// same way. Plain float ToString shows a fraction if the stored total has one.
		s1.maxValue = 30; s1.value = totalEnemies0;
		if (totalEnemies0 >= 30) {
			t1.text = 30.ToString();}
		else {t1.text = totalEnemies0.ToString();}
		// Dim or bright state follows the stored flag, not whether the total has reached the
		// threshold, so the bar and the alpha are set independently.
		if (PlayerPrefs.GetInt ("a1") == 0) {
			a1.GetComponent<CanvasGroup>().alpha = 0.4f;
			c1.gameObject.SetActive (false);
		} else {
			a1.GetComponent<CanvasGroup>().alpha = 1;
			c1.gameObject.SetActive (true);
		}
		// The same total drives three bars with thresholds 30, 200 and 1000. A total of 250 fills
		// the first two and shows 250 against 1000 on the third.
		s2.maxValue = 200; s2.value = totalEnemies0;
		if (totalEnemies0 >= 200) {
			t2.text = 200.ToString();}
		else {t2.text = totalEnemies0.ToString();}
		if (PlayerPrefs.GetInt ("a2") == 0) {
			a2.GetComponent<CanvasGroup>().alpha = 0.4f;
			c2.gameObject.SetActive (false);
		} else {
			a2.GetComponent<CanvasGroup>().alpha = 1;
			c2.gameObject.SetActive (true);
		}
		s3.maxValue = 1000; s3.value = totalEnemies0;
		if (totalEnemies0 >= 1000) {
			t3.text = 1000.ToString();}
		else {t3.text = totalEnemies0.ToString();}
		if (PlayerPrefs.GetInt ("a3") == 0) {
			a3.GetComponent<CanvasGroup>().alpha = 0.4f;
			c3.gameObject.SetActive (false);
		} else {
			a3.GetComponent<CanvasGroup>().alpha = 1;
			c3.gameObject.SetActive (true);
		}
		// A second saved total drives s4 to s6 with thresholds 200, 1000 and 2000, in the same
		// pattern.
		totalEnemies1 = PlayerPrefs.GetFloat("TotalEnemies1");
		s4.maxValue = 200; s4.value = totalEnemies1;
		if (totalEnemies1 >= 200) {
			t4.text = 200.ToString();}
		else {t4.text = totalEnemies1.ToString();}
		if (PlayerPrefs.GetInt ("a4") == 0) {
			a4.GetComponent<CanvasGroup>().alpha = 0.4f;
			c4.gameObject.SetActive (false);
		} else {
			a4.GetComponent<CanvasGroup>().alpha = 1;
			c4.gameObject.SetActive (true);
		}
		s5.maxValue = 1000; s5.value = totalEnemies1;
		if (totalEnemies1 >= 1000) {
			t5.text = 1000.ToString();}
		else {t5.text = totalEnemies1.ToString();}
		if (PlayerPrefs.GetInt ("a5") == 0) {
			a5.GetComponent<CanvasGroup>().alpha = 0.4f;
			c5.gameObject.SetActive (false);
		} else {
			a5.GetComponent<CanvasGroup>().alpha = 1;
			c5.gameObject.SetActive (true);
		}
		s6.maxValue = 2000; s6.value = totalEnemies1;
		if (totalEnemies1 >= 2000) {
			t6.text = 2000.ToString();}
		else {t6.text = totalEnemies1.ToString();}
		if (PlayerPrefs.GetInt ("a6") == 0) {
			a6.GetComponent<CanvasGroup>().alpha = 0.4f;
			c6.gameObject.SetActive (false);
		} else {
			a6.GetComponent<CanvasGroup>().alpha = 1;
			c6.gameObject.SetActive (true);
		}
		// A third saved total drives s7 to s9 with thresholds 500, 1500 and 2500.
		totalEnemies2 = PlayerPrefs.GetFloat("TotalEnemies2");
		s7.maxValue = 500; s7.value = totalEnemies2;
		if (totalEnemies2 >= 500) {
			t7.text = 500.ToString();}
		else {t7.text = totalEnemies2.ToString();}
		if (PlayerPrefs.GetInt ("a7") == 0) {
			a7.GetComponent<CanvasGroup>().alpha = 0.4f;
			c7.gameObject.SetActive (false);
		} else {
			a7.GetComponent<CanvasGroup>().alpha = 1;
			c7.gameObject.SetActive (true);
		}
		s8.maxValue = 1500; s8.value = totalEnemies2;
		if (totalEnemies2 >= 1500) {
			t8.text = 1500.ToString();}
		else {t8.text = totalEnemies2.ToString();}
		if (PlayerPrefs.GetInt ("a8") == 0) {
			a8.GetComponent<CanvasGroup>().alpha = 0.4f;
			c8.gameObject.SetActive (false);
		} else {
			a8.GetComponent<CanvasGroup>().alpha = 1;
			c8.gameObject.SetActive (true);
		}
		s9.maxValue = 2500; s9.value = totalEnemies2;
		if (totalEnemies2 >= 2500) {
			t9.text = 2500.ToString();}
		else {t9.text = totalEnemies2.ToString();}
		if (PlayerPrefs.GetInt ("a9") == 0) {
			a9.GetComponent<CanvasGroup>().alpha = 0.4f;
			c9.gameObject.SetActive (false);
		} else {
			a9.GetComponent<CanvasGroup>().alpha = 1;
			c9.gameObject.SetActive (true);
		}
		// A fourth saved total drives s10 to s12 with thresholds 1000, 2500 and 4000.
		totalEnemies3 = PlayerPrefs.GetFloat("TotalEnemies3");
		s10.maxValue = 1000; s10.value = totalEnemies3;
		if (totalEnemies3 >= 1000) {
			t10.text = 1000.ToString();}
		else {t10.text = totalEnemies3.ToString();}
		if (PlayerPrefs.GetInt ("a10") == 0) {
			a10.GetComponent<CanvasGroup>().alpha = 0.4f;
			c10.gameObject.SetActive (false);
		} else {
			a10.GetComponent<CanvasGroup>().alpha = 1;
			c10.gameObject.SetActive (true);
		}
		s11.maxValue = 2500; s11.value = totalEnemies3;
		if (totalEnemies3 >= 2500) {
			t11.text = 2500.ToString();}
		else {t11.text = totalEnemies3.ToString();}
		if (PlayerPrefs.GetInt ("a11") == 0) {
			a11.GetComponent<CanvasGroup>().alpha = 0.4f;
			c11.gameObject.SetActive (false);
		} else {
			a11.GetComponent<CanvasGroup>().alpha = 1;
			c11.gameObject.SetActive (true);
		}
		s12.maxValue = 4000; s12.value = totalEnemies3;
		if (totalEnemies3 >= 4000) {
			t12.text = 4000.ToString();}
		else {t12.text = totalEnemies3.ToString();}
		if (PlayerPrefs.GetInt ("a12") == 0) {
			a12.GetComponent<CanvasGroup>().alpha = 0.4f;
			c12.gameObject.SetActive (false);
		} else {
			a12.GetComponent<CanvasGroup>().alpha = 1;
			c12.gameObject.SetActive (true);
		}

		// Shockwaves 
		totalShockwaves = PlayerPrefs.GetInt("TotalShockWaves");
		// This total is read with GetInt, unlike the others, so its label never shows a fraction.
		// The int converts to float when it is assigned to the slider value.
		s13.maxValue = 10; s13.value = totalShockwaves;
		if (totalShockwaves >= 10) {
			t13.text = 10.ToString();}
		else {t13.text = totalShockwaves.ToString();}
		if (PlayerPrefs.GetInt ("a13") == 0) {
			a13.GetComponent<CanvasGroup>().alpha = 0.4f;
			c13.gameObject.SetActive (false);
		} else {
			a13.GetComponent<CanvasGroup>().alpha = 1;
			c13.gameObject.SetActive (true);
		}
		s14.maxValue = 60; s14.value = totalShockwaves;
		if (totalShockwaves >= 60) {
			t14.text = 60.ToString();}
		else {t14.text = totalShockwaves.ToString();}
		if (PlayerPrefs.GetInt ("a14") == 0) {
			a14.GetComponent<CanvasGroup>().alpha = 0.4f;
			c14.gameObject.SetActive (false);
		} else {
			a14.GetComponent<CanvasGroup>().alpha = 1;
			c14.gameObject.SetActive (true);
		}
		s15.maxValue = 150; s15.value = totalShockwaves;
		if (totalShockwaves >= 150) {
			t15.text = 150.ToString();}
		else {t15.text = totalShockwaves.ToString();}
		if (PlayerPrefs.GetInt ("a15") == 0) {
			a15.GetComponent<CanvasGroup>().alpha = 0.4f;
			c15.gameObject.SetActive (false);
		} else {
			a15.GetComponent<CanvasGroup>().alpha = 1;
			c15.gameObject.SetActive (true);
		}

		//Total Time in minutes
		totalTime = PlayerPrefs.GetFloat("TotalTime");
		// The stored time is divided by 60 and shown in whole minutes. 754 gives about 12.57,
		// which the "0" format rounds to 13. Because of this rounding, t16 reads 10 from 9.5
		// minutes upward while s16 is not yet full.
		float minutesPlayed = totalTime / 60;
		s16.maxValue = 10; s16.value = minutesPlayed;
		if (minutesPlayed >= 10) {
			t16.text = 10.ToString();}
		else {t16.text = minutesPlayed.ToString("0");}
		if (PlayerPrefs.GetInt ("a16") == 0) {
			a16.GetComponent<CanvasGroup>().alpha = 0.4f;
			c16.gameObject.SetActive (false);
		} else {
			a16.GetComponent<CanvasGroup>().alpha = 1;
			c16.gameObject.SetActive (true);
		}
		// Same minutes value against 120; below the cap the label is the rounded minute count.
		s17.maxValue = 120; s17.value = minutesPlayed;
		if (minutesPlayed >= 120) {
			t17.text = 120.ToString();}
		else {t17.text = minutesPlayed.ToString("0");}
		if (PlayerPrefs.GetInt ("a17") == 0) {
			a17.GetComponent<CanvasGroup>().alpha = 0.4f;
			c17.gameObject.SetActive (false);
		} else {
			a17.GetComponent<CanvasGroup>().alpha = 1;
			c17.gameObject.SetActive (true);
		}
		// Same minutes value against 600, the largest time threshold.
		s18.maxValue = 600; s18.value = minutesPlayed;
		if (minutesPlayed >= 600) {
			t18.text = 600.ToString();}
		else {t18.text = minutesPlayed.ToString("0");}
		if (PlayerPrefs.GetInt ("a18") == 0) {
			a18.GetComponent<CanvasGroup>().alpha = 0.4f;
			c18.gameObject.SetActive (false);
		} else {
			a18.GetComponent<CanvasGroup>().alpha = 1;
			c18.gameObject.SetActive (true);
		}

		//Near-dodges
		totalNearMiss = PlayerPrefs.GetFloat("TotalNearMiss", 0);
		// The explicit default of 0 gives the same result as GetFloat's own default when the key
		// is missing. Thresholds here are 5, 30 and 60.
		s19.maxValue = 5; s19.value =totalNearMiss;
		if (totalNearMiss >= 5) {
			t19.text = 5.ToString();}
		else {t19.text = totalNearMiss.ToString("0");}
		if (PlayerPrefs.GetInt ("a19") == 0) {
			a19.GetComponent<CanvasGroup>().alpha = 0.4f;
			c19.gameObject.SetActive (false);
		} else {
			a19.GetComponent<CanvasGroup>().alpha = 1;
			c19.gameObject.SetActive (true);
		}
		s20.maxValue = 30; s20.value =totalNearMiss;
		if (totalNearMiss >= 30) {
			t20.text = 30.ToString();}
		else {t20.text = totalNearMiss.ToString("0");}
		if (PlayerPrefs.GetInt ("a20") == 0) {
			a20.GetComponent<CanvasGroup>().alpha = 0.4f;
			c20.gameObject.SetActive (false);
		} else {
			a20.GetComponent<CanvasGroup>().alpha = 1;
			c20.gameObject.SetActive (true);
		}
		s21.maxValue = 60; s21.value =totalNearMiss;
		if (totalNearMiss >= 60) {
			t21.text = 60.ToString();}
		else {t21.text = totalNearMiss.ToString("0");}
		if (PlayerPrefs.GetInt ("a21") == 0) {
			a21.GetComponent<CanvasGroup>().alpha = 0.4f;
			c21.gameObject.SetActive (false);
		} else {
			a21.GetComponent<CanvasGroup>().alpha = 1;
			c21.gameObject.SetActive (true);
		}

		//Highest Combo Streak
		highestComboStreak = PlayerPrefs.GetFloat("HighestCombo");
		// Thresholds are 10, 50 and 150. A stored 42 fills s22 and shows 42 on both s23 and s24.
		s22.maxValue = 10; s22.value = highestComboStreak;
		if (highestComboStreak >= 10) {
			t22.text = 10.ToString();}
		else {t22.text = highestComboStreak.ToString("0");}
		if (PlayerPrefs.GetInt ("a22") == 0) {
			a22.GetComponent<CanvasGroup>().alpha = 0.4f;
			c22.gameObject.SetActive (false);
		} else {
			a22.GetComponent<CanvasGroup>().alpha = 1;
			c22.gameObject.SetActive (true);
		}
		s23.maxValue = 50; s23.value = highestComboStreak;
		if (highestComboStreak >= 50) {
			t23.text = 50.ToString();}
		else {t23.text = highestComboStreak.ToString("0");}
		if (PlayerPrefs.GetInt ("a23") == 0) {
			a23.GetComponent<CanvasGroup>().alpha = 0.4f;
			c23.gameObject.SetActive (false);
		} else {
			a23.GetComponent<CanvasGroup>().alpha = 1;
			c23.gameObject.SetActive (true);
		}
		s24.maxValue = 150; s24.value = highestComboStreak;
		if (highestComboStreak >= 150) {
			t24.text = 150.ToString();}
		else {t24.text = highestComboStreak.ToString("0");}
		if (PlayerPrefs.GetInt ("a24") == 0) {
			a24.GetComponent<CanvasGroup>().alpha = 0.4f;
			c24.gameObject.SetActive (false);
		} else {
			a24.GetComponent<CanvasGroup>().alpha = 1;
			c24.gameObject.SetActive (true);
		}

		// highest Wave streak
		highestWaveStreak = PlayerPrefs.GetFloat("HighestWaveStreak");
		// These thresholds, 3, 10 and 20, are the smallest on the screen. A stored 3 already caps
		// t25 at 3 and shows 3 on t26 and t27.
		s25.maxValue = 3; s25.value = highestWaveStreak;
		if (highestWaveStreak >= 3) {
			t25.text = 3.ToString();}
		else {t25.text = highestWaveStreak.ToString("0");}
		if (PlayerPrefs.GetInt ("a25") == 0) {
			a25.GetComponent<CanvasGroup>().alpha = 0.4f;
			c25.gameObject.SetActive (false);
		} else {
			a25.GetComponent<CanvasGroup>().alpha = 1;
			c25.gameObject.SetActive (true);
		}
		s26.maxValue = 10; s26.value = highestWaveStreak;
		if (highestWaveStreak >= 10) {
			t26.text = 10.ToString();}
		else {t26.text = highestWaveStreak.ToString("0");}
		if (PlayerPrefs.GetInt ("a26") == 0) {
			a26.GetComponent<CanvasGroup>().alpha = 0.4f;
			c26.gameObject.SetActive (false);
		} else {
			a26.GetComponent<CanvasGroup>().alpha = 1;
			c26.gameObject.SetActive (true);
		}
		s27.maxValue = 20; s27.value = highestWaveStreak;
		if (highestWaveStreak >= 20) {
			t27.text = 20.ToString();}
		else {t27.text = highestWaveStreak.ToString("0");}
		if (PlayerPrefs.GetInt ("a27") == 0) {
			a27.GetComponent<CanvasGroup>().alpha = 0.4f;
			c27.gameObject.SetActive (false);
		} else {
			a27.GetComponent<CanvasGroup>().alpha = 1;
			c27.gameObject.SetActive (true);
		}
	}

}
