/*
 * Drives a pair of sliding doors whose speed follows game time, and swaps the room's music once a
 * collider enters. Entry closes the first door pair and arms Update. Update then starts the outro
 * music and door sound silently, fades them in while fading the huge-room loop out, and each frame
 * applies one shared speed to both second doors. While time stops, the doors slow down and, once
 * slow enough, play their opening clip as the blocking collider is lifted away. When time runs
 * again, they close, restoring the collider, and speed back up while cycling.
 */
using UnityEngine;

public class Trigger777642888 : MonoBehaviour
{
    const float speedConst = 1.5f;
    const float resumeTime = 3.0f;
    const float stopTime = 1.5f;
    const float delta = 0.3f;

    private bool fired;

    private bool fadeIn;
    private bool fadeOut;

    /// <summary>
    /// Starts true so no collider restore can happen before a move aside, which keeps the two moves
    /// paired.
    /// </summary>
    private bool alreadyClosed = true;

    // Speed
    private float speed;

    private AudioSource music_huge_room;
    private AudioSource music_outro;
    private AudioSource ds_door_sound;

    private GameObject colliderMesh;

    /// <summary>
    /// Set when the opening clip starts under stopped time so slowing continues below 0.7; cleared
    /// when the doors close again.
    /// </summary>
    private bool openningFix;
    private bool fadeInDoorSound;

    private bool oneTimeFix;

    void Awake()
    {
        colliderMesh = GameObject.Find("cs_door_collider");
        speed = speedConst;
    }

    private void OnTriggerEnter(Collider other)
    {
        // fired guards entry so door pair 1 closes only once.
        if (!fired) {
            GameUtils.slidingDoorsClosing(ENTITY.SLIDING_DOOR_1_R, ENTITY.SLIDING_DOOR_1_L);
            GameUtils.applyAnimationSpeed(speed, ENTITY.SLIDING_DOOR_2_R);
            GameUtils.applyAnimationSpeed(speed, ENTITY.SLIDING_DOOR_2_L);

            fired = true;
        }
    }	

	private void Update()
	{
        if (fired) {
            if (music_huge_room == null) {
                music_huge_room = Map.get(SOUND.MAP1_AMB_HUGE_ROOM_LOOP).GetComponent<AudioSource>();
            }
            
            // The outro starts silent and looping so fadeInSound can raise it.
            if (music_outro == null) {
                music_outro = Map.get(SOUND.MAP1_AMB_OUTRO).GetComponent<AudioSource>();
                music_outro.volume = 0;
                music_outro.loop = true;
                music_outro.Play();
            }

            if (ds_door_sound == null) {
                ds_door_sound = Map.get(SOUND.DS_DOOR_OPENNING).GetComponent<AudioSource>();
                ds_door_sound.volume = 0;
                ds_door_sound.Play();
            }

            if (!fadeInDoorSound) {
                fadeInDoorSound = GameUtils.fadeSoundEx(ds_door_sound, FADING.IN, 40);
            }

            // Checking if we must fade out the music
            if (fired && !fadeOut) {
                GameUtils.fadeOutSound(music_huge_room, GameUtils.soundDelta, ref fadeOut);
            }

            if (fired && !fadeIn) {
                GameUtils.fadeInSound(music_outro, GameUtils.soundDelta, ref fadeIn);
            }

            // RUNNING and RESUMING speed the doors up; STOPPING and STILL slow them down.
            if (Game.timeState == Game.TIME.RUNNING || Game.timeState == Game.TIME.RESUMING) {
                if (speed < speedConst) {
                    // Only the right door is checked, which relies on playAnimations starting both
                    // doors together.
                    if (!Map.get(ENTITY.SLIDING_DOOR_2_R).GetComponent<Animation>().isPlaying) {
                        // After the doors opened, the first clip to finish triggers a closing from
                        // frame 0 and restores the collider. Later ones just cycle.
                        if (!alreadyClosed) {
                            // Playing closing
                            colliderRestorePosition();
                            Map.get(ENTITY.SLIDING_DOOR_2_R).GetComponent<Animation>()["closing"].time = 0;
                            Map.get(ENTITY.SLIDING_DOOR_2_L).GetComponent<Animation>()["closing"].time = 0;

                            playAnimations("closing");
                            alreadyClosed = true;
                            openningFix = false;
                        } else {
                            playAnimations("cycle");
                        }
                    }

                    // Speed rises 0.2 per second, so going from 0 to 1.5 takes 7.5 seconds. It can
                    // overshoot 1.5 by one frame's step, which the clamp below removes when the
                    // next clip ends.
                    speed += 0.2f * Time.deltaTime;
                } else if (!Map.get(ENTITY.SLIDING_DOOR_2_R).GetComponent<Animation>().isPlaying) {
                    // If the speed is higher than the default speed, it sets the speed in the constant value. 
                    if (speed > speedConst) {
                        speed = speedConst;
                    }

                    playAnimations("cycle");
                }

                GameUtils.applyAnimationSpeed(speed, ENTITY.SLIDING_DOOR_2_R);
                GameUtils.applyAnimationSpeed(speed, ENTITY.SLIDING_DOOR_2_L); 
            } else {
                // Slowing the doors down while time is stopping
                if (speed > 0.7f || openningFix) {
                    // Once speed drops to 0.7 or below, it stays there until the current cycle
                    // ends and the opening clip sets openningFix; after that it keeps falling at
                    // 0.3 per second. From 1.5, it reaches 0.7 after about 2.7 seconds.
                    speed -= delta * Time.deltaTime;
                }
				
				GameUtils.applyAnimationSpeed(speed, ENTITY.SLIDING_DOOR_2_R);
				GameUtils.applyAnimationSpeed(speed, ENTITY.SLIDING_DOOR_2_L);

                // If there is no animation playing, it checks which animation has to be played next
                if (!Map.get(ENTITY.SLIDING_DOOR_2_R).GetComponent<Animation>().isPlaying) {
                    if (speed > 0.7f) {
                        // While the speed is still high, the doors keep cycling
                        playAnimations("cycle");
                    } else {
                        if (!openningFix) {
                            // Setting this flag to fix the blocker problem
                            openningFix = true;

                            // Reset the flag of StopingAnimation
                            alreadyClosed = false;

                            // Opening and lifting the collider by 100 happen together; the next
                            // clip end under running time closes the doors and lowers the collider
                            // back.
                            playAnimations("openning");
                            colliderMoveAside();
                        }
                    }
                }

                // Near zero, a clip that is still playing is held at 0.03 so it keeps advancing to
                // its end; with nothing playing, speed drops to 0.
                if (speed <= 0.03f) {
                    if (Map.get(ENTITY.SLIDING_DOOR_2_R).GetComponent<Animation>().isPlaying) {
                        speed = 0.03f;
                        GameUtils.applyAnimationSpeed(speed, ENTITY.SLIDING_DOOR_2_R);
                        GameUtils.applyAnimationSpeed(speed, ENTITY.SLIDING_DOOR_2_L);
                    } else {
                        speed = 0f;
                    }
                }         
            }
        }
	}

    void playAnimations(string animationName)
    {
        Map.get(ENTITY.SLIDING_DOOR_2_R).GetComponent<Animation>().Play(animationName);
        Map.get(ENTITY.SLIDING_DOOR_2_L).GetComponent<Animation>().Play(animationName);

        // The sound just for the cycling animation
        if (animationName == "cycle") {
            ds_door_sound.Play();
        }
    }

    void colliderMoveAside()
    {
        colliderMesh.transform.position = new Vector3(colliderMesh.transform.position.x,
                                                      colliderMesh.transform.position.y + 100,
                                                      colliderMesh.transform.position.z);
    }

    void colliderRestorePosition()
    {
        colliderMesh.transform.position = new Vector3(colliderMesh.transform.position.x,
                                                      colliderMesh.transform.position.y - 100,
                                                      colliderMesh.transform.position.z);
    }
}
