using UnityEngine;

/// <summary>
/// On the camera tagged maincamera2: each message picks the target whose position and rotation the
/// camera takes every frame.
/// </summary>
public class CameraController : MonoBehaviour {
	public Transform target;
	public Transform tar, tar2, tar3, tar5, tar6, tar8, tarDead, tarHeroStart, tarHeroFly;

	// Update is called once per frame
	void Update () {
		if (target != null) {
			transform.position = target.position;
			transform.rotation = target.rotation;
		}
	}

	void SetTar () {
		target = tar;
	}

	void SetTar2 () {
		target = tar2;
	}

	void SetTar3 () {
		target = tar3;
	}

	void SetTar5 () {
		target = tar5;
	}

	void SetTar6 () {
		target = tar6;
	}

	void SetTar8 () {
		target = tar8;
	}

	void Dead () {
		target = tarDead;
	}

	void f_herostart () {
		target = tarHeroStart;
	}

	void f_herofly () {
		target = tarHeroFly;
	}
}
