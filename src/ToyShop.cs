/*
 * Runs a toy-shop scene: UI buttons call its public handlers, which cycle a matching cap and stick
 * outfit, put dragged bears back in their slots, and start, stop or sequence toy animations with
 * sounds. The static _instance keeps the first ToyShop that starts. Start must run before the
 * arrow buttons so that capActiveNum matches the cap being shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToyShop : MonoBehaviour {
	[Header("Monkey Items")]
	public Sprite[] bigCaps;
	public Sprite[] smallCap;
	public Sprite[] handStick;
	public Image _bigCap, _smallCap, _stick;

	/// <summary>
	/// Shared index into bigCaps, smallCap and handStick, so smallCap and handStick need at least
	/// bigCaps.Length entries.
	/// </summary>
	int capActiveNum;
	public Transform[] bearPosition;
	[Header("Others")]
	public Animator lightBulbs;
	public Animation horse1, horse2, rocket, shark, hippo, chicken, robot, spaceShip;
	public Button robotButton;
	public static ToyShop _instance;
	int tempState;

	// Use this for initialization
	void Start () {
		if (_instance == null) {
			_instance = this;
		}
		Init ();
	}

	void Init () {
		// If the shown sprite is not in bigCaps, capActiveNum stays 0.
		for (int i = 0; i < bigCaps.Length; i++) {
			if (_bigCap.sprite == bigCaps [i]) {
				capActiveNum = i;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void LeftBtnClicked () {
		SoundManager.Instance.playClick ();
		// Wraps around: with 3 caps, index 0 goes to 2.
		if (capActiveNum > 0) {
			capActiveNum--;
		} else {
			capActiveNum = bigCaps.Length - 1;
		}

		_bigCap.sprite = bigCaps [capActiveNum];
		_smallCap.sprite = smallCap [capActiveNum];
		_stick.sprite = handStick [capActiveNum];
	}

	public void RightBtnClicked () {
		SoundManager.Instance.playClick ();
		// With 3 caps, index 2 goes back to 0.
		if (capActiveNum < bigCaps.Length - 1) {
			capActiveNum++;
		} else {
			capActiveNum = 0;
		}

		_bigCap.sprite = bigCaps [capActiveNum];
		_smallCap.sprite = smallCap [capActiveNum];
		_stick.sprite = handStick [capActiveNum];
	}

	public void SendBearBackToItsPosition (GameObject other) {
		string bearName = other.GetComponent<Image> ().sprite.name;
		// Clearing the drag and zeroing gravity and velocity keep the bear from falling or
		// drifting, even when its name matches no slot.
		DragAndDropCaltalia.Instance.draggedObject = null;
		other.GetComponent<Rigidbody2D> ().gravityScale = 0;
		other.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		// Sprite names teddy1, teddy2 and teddy3 map to bearPosition 0, 1 and 2.
		switch (bearName) {
		case "teddy1":
			other.transform.position = bearPosition [0].position;
			break;

		case "teddy2":
			other.transform.position = bearPosition [1].position;
			break;

		case "teddy3":
			other.transform.position = bearPosition [2].position;
			break;

		default:
			print ("Name Not Match");
			break;
		}
	}

	public void Horse1Clicked () {
		// A click while playing stops the horse; the sound plays only when it starts.
		if (horse1.isPlaying) {
			horse1.Stop ();
		} else {
			SoundManager.Instance.PlayObjectsSounds (26);
			horse1.Play ();
		}
	}

	public void Horse2Clicked () {
		if (horse2.isPlaying) {
			horse2.Stop ();
		} else {
			SoundManager.Instance.PlayObjectsSounds (26);
			horse2.Play ();
		}
	}

	public void SpaceShipClicked () {
		spaceShip.Play ();
	}

	public void RocketClicked () {
		// tempState cycles 0, 1, 2, so clicks play RocketUp, RocketLight, RocketRigth, then
		// repeat.
		if (tempState == 1) {
			rocket.clip = rocket.GetClip ("RocketLight");
		} else if (tempState == 2) {
			rocket.clip = rocket.GetClip ("RocketRigth");
		} else if (tempState == 0) {
			rocket.clip = rocket.GetClip ("RocketUp");
		}
		rocket.Play ();
		if (tempState < 2) {
			tempState++;
		} else {
			tempState = 0;
		}
	}

	public void SharkClicked () {
		SoundManager.Instance.playParticleSound ();
		if (shark.isPlaying) {
			shark.Stop ();
		} else {
			shark.Play ();
		}
	}

	public void HippoClicked () {
		SoundManager.Instance.playParticleSound ();
		if (hippo.isPlaying) {
			hippo.Stop ();
		} else {
			hippo.Play ();
		}
	}

	public void lightBulbClicked () {
		SoundManager.Instance.playClick ();
		if (lightBulbs.enabled) {
			lightBulbs.enabled = false;
		} else {
			lightBulbs.enabled = true;
		}
	}

	public void RobotClicked () {
		robot.Play ();
		robotButton.enabled = false;
		// The button stays disabled for two seconds; Invoke finds ActivateRobotButton by name, so
		// renaming that method breaks re-enabling.
		Invoke ("ActivateRobotButton", 2f);
	}

	void ActivateRobotButton () {
		robotButton.enabled = true;
	}

	public void HenClicked () {
		chicken.Play ();
	}
}
