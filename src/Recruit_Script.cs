using UnityEngine;

using Spine.Unity;
using Spine;

/// <summary>
/// A menu recruit: it walks to its queue place, idles with random animations and sounds, and may
/// run away and come back.
/// </summary>
public class Recruit_Script : MonoBehaviour {
    Recruits_Manager rManager;
    public int recruitActivity;
    public int recruitID;

    private float speed = 0f;
    private float startTime; // Recruit bude zacinat pohyb v ruznych odstupech
    private float timeForSound = 0f;

	public void Start () {
        // random size of recruits
        float rndScale = Random.Range(0.6f, 1f);
        Vector3 tmpScale = transform.localScale;
        // The new scale is 75 to 100 percent of the current x scale. The z scale is kept. It is
        // drawn on the first run only: Recruits_Manager runs Start again once the ID is set.
        if (rManager == null)
        {
            float newScale = Random.Range(tmpScale.x * 0.75f, tmpScale.x);
            transform.localScale = new Vector3(newScale, newScale, tmpScale.z);
        }

        speed = Random.Range(0.005f, 0.007f); // random speed

        // The integer range excludes the upper bound. ID 2 waits 2 to 19 seconds, and ID 0 gets
        // Range(0, 0), which returns 0, so it starts at once.
        startTime = Time.time + Random.Range(recruitID, recruitID * 10); // shuffle delay

        rManager = GameObject.Find("Recruits Manager").GetComponent<Recruits_Manager>(); // Initial recruits manager to know, where front of queue exists

        timeForSound = Time.time + 10;

        DoSomething(); // StartAnim top
	}

    private void Update() {
        if (recruitActivity == 1 && Time.time > startTime) { // Move
            // MoveTowards lands exactly on its target, so this exact comparison does end the
            // movement.
            if (transform.position != rManager.queuePlaces[recruitID].transform.position) { // Not reached of you place in queue?
                transform.position = Vector3.MoveTowards(transform.position, rManager.queuePlaces[recruitID].transform.position, (speed * 2));
            }
            else { // Reached
                // Select random looking direction
                int rndDirection = Random.Range(1, 4);
                if (rndDirection == 1) { // Look back
                   Quaternion iWantSomeSpin = transform.rotation;
                   iWantSomeSpin.y = 180f;
                   transform.rotation = iWantSomeSpin; // Postava se otoci o 180 stupnu 
                }
                recruitActivity = 0;
                DoSomething();
            }
        }
        else if (recruitActivity == 3) { // They are scared to death
            // The escape and start points are looked up by name every frame, so both must exist in
            // the scene.
            if (transform.position != GameObject.Find("Recruits Escape").transform.position) {
                transform.position = Vector3.MoveTowards(transform.position, GameObject.Find("Recruits Escape").transform.position, (speed * 5));
            }
            else { // Reached
                // After escaping, the recruit reappears at the start and walks back to its queue
                // place.
                transform.position = GameObject.Find("Recruits Start").transform.position;
                recruitActivity = 1;
                DoSomething();
            }
        }
    }

    public void DoSomething() {
		// Animations of recruits
		string setAnimation = "Idle02";
		if (recruitActivity == 0) {
			// Rolls 1 to 16. Idle02 covers rolls 1 to 10, and each other idle has a 1 in 16
			// chance.
			int activity = Random.Range(1, 17);
			if (activity < 11) {
				setAnimation = "Idle02";
			}
			else if (activity == 11) {
				setAnimation = "Idle01";
			}
			else if (activity == 12) {
				setAnimation = "Idle03";
			}
			else if (activity == 13) {
				setAnimation = "Idle04";
			}
			else if (activity == 14) {
				setAnimation = "Idle05";
			}
			else if (activity == 15) {
				setAnimation = "Idle06";
			}
			else if (activity == 16) {
				setAnimation = "Idle07";
			}
            
            // Zobrazuje hráči jak se chová
            int activityLook = Random.Range(1, 16);
            // A call has a 1 in 15 chance, and at most one call can happen every 10 seconds per
            // recruit.
            if (activityLook == 1 && timeForSound < Time.time) { // Heys
                timeForSound = Time.time + 10;
                int chAction = Random.Range(1, 5);
                if (chAction == 1) {
                    SoundsFX.Instance.Play("hey01"); // Play a sound
                }
                else if (chAction == 2) {
                    SoundsFX.Instance.Play("hey02"); // Play a sound
                }
                else if (chAction == 3) {
                    SoundsFX.Instance.Play("whistle01"); // Play a sound
                }
                else if (chAction == 4) {
                    SoundsFX.Instance.Play("whistle02"); // Play a sound
                }
            }
        }
		else if (recruitActivity == 1) { // Planed activity 
			setAnimation = "Walk01";
		}
		else if (recruitActivity == 2) { // Unexpected activity
			// Half the time the scare is skipped and the recruit just goes back to idling.
			int coinFlip = Random.Range(1, 3);
			if (coinFlip == 1) { // Return to start
				recruitActivity = 0;
				DoSomething();
				return;
			}
			setAnimation = "Run01";
			recruitActivity = 3;
            
            // Play scream sound
            int scream = Random.Range(1, 3);
            if (scream == 1) {
                int screamType = Random.Range(1, 3);
                if (screamType == 1) {
                    SoundsFX.Instance.Play("scream01"); // Play a sound
                }
                else if (screamType == 2) {
                    SoundsFX.Instance.Play("scream02"); // Play a sound
                }
            }
		}
		else if (recruitActivity == 3) { // They are scared to death
			int coinFlip = Random.Range(1, 3);
			if (coinFlip == 1) {
				setAnimation = "Run01";
			}
			else {
				setAnimation = "Run02";
			}
			
		}
		// Select Spine animation
		StartAnim(setAnimation);
    }

    private void StartAnim(string activityAnim) {
        // Jinak letí animace pořád dokola. Toto je správné aplikování animace
        GetComponent<SkeletonAnimation>().state.SetAnimation(0, activityAnim, false).Complete += delegate {
                DoSomething(); // StartAnim top
            };
    }
}
