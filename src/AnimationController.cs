/*
 * Sets the HighscoreMoveIn trigger on the assigned object's Animator whenever Animate is called.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {

	public Animator animate;

	private Animator anim;
	bool start;

	void Start () {
		anim = animate.GetComponent<Animator> ();
	}

	void Update () {
	
	}

	public void Animate() {
		anim.SetTrigger("HighscoreMoveIn");
	}
}
