/*
 * Drives a dental mini-game's tool tips: the collider's own name picks the tool, and the touched
 * problem object's name picks how it is treated. While a tool overlaps a matching problem,
 * OnTriggerStay plays a sound on the first step, spawns effects, and fades or slides the problem
 * away. Finishing a problem sets the shared count latch and starts HideGameobjectAfterItsDone,
 * which adds a point to each open character panel, disables the problem and resets the latch.
 * OnTriggerExit resets the per-contact step counter and freezes any partial fade. The air pressure
 * tool instead queues two timed calls that spawn an effect and add a point.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Every branch tests the legacy collider property, which is this object's own collider, so the
/// GameObject's name decides which tool this instance acts as.
/// </summary>
public class TheActualGameplayOnTools : MonoBehaviour {

	/// <summary>
	/// Set by OnTriggerStay to the last problem object a tool has worked on.
	/// </summary>
	public GameObject problemToBeSolvedByRemovingAlpha;
	/// <summary>
	/// Prefab spawned as a child of a problem at a hand-placed local offset once that problem is
	/// finished.
	/// </summary>
	public GameObject particleEffectOnTeeth;

	/// <summary>
	/// Scene objects made active when the braces tool touches the matching top or bottom slot.
	/// </summary>
	public GameObject topBraces;
	public GameObject bottomBraces;
	public GameObject injectionForFungus;
	public GameObject pluckerForBlackTeeth;
	public GameObject needleForChocolateRemoving;
	public GameObject sprayParticle;
	public GameObject smokeParticle;
	public GameObject brushFogParticle;
	/// <summary>
	/// Prefab spawned once per whitener contact, on the first step, beside the touched tooth.
	/// </summary>
	public GameObject whitegoo;

	/// <summary>
	/// Filled in Start with the parent's local position at startup.
	/// </summary>
	private Vector3 initialPosOfPlucker;
	private Vector3 finalPosOfPlucker;
	private GameObject particleSystemPositioningGameobject;
	private GameObject topBracesPositioning;
	private GameObject bottomBracesPositioning;
	private GameObject injectionForFungusPositioning;
	private GameObject pluckerForBlackTeethPositioning;
	private GameObject needleForChocolateRemovingPositioning;
	private GameObject sprayParticlePositioning;
	private GameObject smokeParticlePositioning;
	private GameObject brushFogParticlePositioning;

	/// <summary>
	/// Latch shared by every tool branch: 0 means a problem may be finished, and 1 blocks further
	/// finishes until HideGameobjectAfterItsDone resets it. The air pressure path raises it past 1
	/// instead.
	/// </summary>
	private int count;
	private bool checkForReleaseOfTouch;
	private int countCheckForInstantiatingTutorialOnceOnly;
	/// <summary>
	/// Number of OnTriggerStay steps in the current contact, set to 0 in OnTriggerExit, so a value
	/// of 1 marks the first step of a new touch.
	/// </summary>
	private int countForSound;
	private GameObject needleWithChocolate;
	void Update()
	{
	}
	void Start () {

		// The tool's parent transform holds the visible sprite and the outer BoxCollider that
		// other methods work on.
		initialPosOfPlucker = transform.parent.localPosition;

	}
	/// <summary>
	/// Runs when a tool leaves a problem, so the next touch starts over at step 1 and a partial
	/// fade stops where it is.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		// Resetting here lets the next contact play its sound again and, for air pressure, queue
		// its timed calls again.
		countForSound = 0;
		// The fungus tool keeps its loop setting, and every other tool turns off looping so the
		// brush sound does not keep repeating after the tool leaves.
		if (collider.name != "FungusCleanerPartToBeUsed")
		{
			SoundManager.instance.audioSource2.loop = false;
		}
		
		// In each alpha branch below, from and to are both set to the current alpha. A tween that
		// is still running then blends between equal values and holds the problem at its partial
		// transparency.
		if (collider.name == "ToothHoleCleanerPartToBeUsed")
		{
			if (other.collider.name == "teeth-hole-top-left" || other.collider.name == "teeth-hole-top" || other.collider.name == "teeth-hole-bottom-left" || other.collider.name == "teeth-hole-bottom")
			{
				other.collider.GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
				other.collider.GetComponent<TweenAlpha>().to = other.GetComponent<SpriteRenderer>().color.a;
			}
		}
		else if (collider.name == "ToothBrushPartToBeUsed")
		{
			if (other.collider.name == "rigth-plaque"||other.collider.name=="left-plaque")
			{
				other.collider.GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
				other.collider.GetComponent<TweenAlpha>().to = other.GetComponent<SpriteRenderer>().color.a;
			}
		}
		else if (collider.name == "ToothWhitenerPartToBeUsed")
		{
			if (other.collider.name == "top-teethBAD" || other.collider.name == "bottom-right-teethBAD" || other.collider.name == "bottom-left-teethBAD")
			{
				other.collider.GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
				other.collider.GetComponent<TweenAlpha>().to = other.GetComponent<SpriteRenderer>().color.a;
			}
		}
		else if (collider.name == "ToothChocolatePluckerPartToBeUsed")
		{
		}
		else if (collider.name == "FoulCleanerPartToBeUsed")
		{
			if (other.collider.name == "green-foul")
			{
				other.collider.GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
				other.collider.GetComponent<TweenAlpha>().to = other.GetComponent<SpriteRenderer>().color.a;
			}

		}
		else if (collider.name == "GermCleanerPartToBeUsed")
		{
			if (other.collider.name == "Germ1" || other.collider.name == "Germ2")
			{
				other.collider.GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
				other.collider.GetComponent<TweenAlpha>().to = other.GetComponent<SpriteRenderer>().color.a;
			}
		}
		else if (collider.name == "BracesPartToBeUsed")
		{
		}
		else if (collider.name == "SalivaCleanerPartToBeUsed")
		{
			if (other.collider.name == "saliva")
			{
				other.collider.GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
				other.collider.GetComponent<TweenAlpha>().to = other.GetComponent<SpriteRenderer>().color.a;
			}
		}
	}
	/// <summary>
	/// Finishes one problem. It scores on every character panel present, waits, disables the
	/// problem, then reopens the count latch. Started from OnTriggerStay just after count was set
	/// to 1.
	/// </summary>
	IEnumerator HideGameobjectAfterItsDone(GameObject toBeDisabled)
	{
		// The injection and plucker tools hide the tool sprite on the parent while their own
		// spawned tool animation plays on the problem. It is shown again at the end.
		if (collider.name == "FungusCleanerPartToBeUsed" || collider.name == "BlackTeethRemoverPartToBeUsed" || collider.name == "ToothChocolatePluckerPartToBeUsed")
		{
			transform.parent.GetComponent<SpriteRenderer>().enabled = false;
		}

		// Plucker tools wait 1 second and all others wait 2 before the problem is disabled. Both
		// branches score first, so the point is counted before the wait.
		if (collider.name == "ToothChocolatePluckerPartToBeUsed" || collider.name == "BlackTeethRemoverPartToBeUsed")
		{
			// Panels are found by their clone names. Each panel that exists gets a point, so if
			// two panels were open, both would be incremented.
			if (GameObject.Find("MainGamePlayPanelForCharacter1(Clone)") != null)
			{
				GameOverScriptChar1.instance.IncreaseCountByOne();
			}
			if (GameObject.Find("MainGamePlayPanelForCharacter2(Clone)") != null)
			{
				GameOverScriptChar2.instance.IncreaseCountByOne();
			}
			if (GameObject.Find("MainGamePlayPanelForCharacter3(Clone)") != null)
			{
				GameOverScriptChar3.instance.IncreaseCountByOne();
			}
			if (GameObject.Find("MainGamePlayPanelForCharacter4(Clone)") != null)
			{
				GameOverScriptChar4.instance.IncreaseCountByOne();
			}
			// Disabling the problem ends its trigger contact, and count is reset only after this
			// wait. Until then, every branch's count==0 check blocks a second finish.
			yield return new WaitForSeconds(1);
			toBeDisabled.SetActive(false);
			count = 0;
		}
		else
		{
			if (GameObject.Find("MainGamePlayPanelForCharacter1(Clone)") != null)
			{
				GameOverScriptChar1.instance.IncreaseCountByOne();
			}
			if (GameObject.Find("MainGamePlayPanelForCharacter2(Clone)") != null)
			{
				GameOverScriptChar2.instance.IncreaseCountByOne();
			}
			if (GameObject.Find("MainGamePlayPanelForCharacter3(Clone)") != null)
			{
				GameOverScriptChar3.instance.IncreaseCountByOne();
			}
			if (GameObject.Find("MainGamePlayPanelForCharacter4(Clone)") != null)
			{
				GameOverScriptChar4.instance.IncreaseCountByOne();
			}
			// The longer wait lets the particle effect spawned on the problem play before it is
			// disabled along with it.
			yield return new WaitForSeconds(2);
			toBeDisabled.SetActive(false);
			count = 0;
		}
		// Brings back the sprite hidden at the start for the same three tools.
		if (collider.name == "FungusCleanerPartToBeUsed" || collider.name == "BlackTeethRemoverPartToBeUsed" || collider.name == "ToothChocolatePluckerPartToBeUsed")
		{
			transform.parent.GetComponent<SpriteRenderer>().enabled = true;
		}
	}
	/// <summary>
	/// Turns back on both the BoxCollider on this tool part and the one on its parent.
	/// </summary>
	void ReEnableTheColliderOfPlucker()
	{
		gameObject.GetComponent<BoxCollider>().enabled = true;
		gameObject.transform.parent.GetComponent<BoxCollider>().enabled = true;
	}
	/// <summary>
	/// Called each physics step while this tool overlaps another collider. Alpha tools fade the
	/// problem a step at a time and finish it once alpha falls to 0.2 or below. Plucker and
	/// injection tools finish at once on the first touch with count at 0. Braces apply right away.
	/// </summary>
	void OnTriggerStay(Collider other)
	{

		if (collider.name == "ToothHoleCleanerPartToBeUsed")
		{
			if (other.collider.name == "teeth-hole-top-left" || other.collider.name == "teeth-hole-top" || other.collider.name == "teeth-hole-bottom-left" || other.collider.name == "teeth-hole-bottom")
			{
				// On the first step, the drill starts only if audioSource2 is not already playing,
				// so it does not cut into another clip.
				countForSound++;
				if (countForSound == 1&&!SoundManager.instance.audioSource2.isPlaying)
				{
					SoundManager.instance.MedicalDrillSound();
				}
				// A new smoke instance is spawned under the tool's parent on every stay step, not
				// just once per contact.
				smokeParticlePositioning = (GameObject)Instantiate(smokeParticle);
				smokeParticlePositioning.transform.parent = transform.parent;
				smokeParticlePositioning.transform.localScale = new Vector3(1, 1, 1);
				smokeParticlePositioning.transform.localPosition = new Vector3(0.5f, 1.5f, 0);

				// The tween restarts each step from the current alpha down to 0, so the fade goes
				// on only while the tool stays in contact. For example, at alpha 0.6 it plays
				// 0.6→0, and if the tool leaves, OnTriggerExit freezes it.
				other.collider.GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
				other.collider.GetComponent<TweenAlpha>().to = 0;
				other.collider.GetComponent<TweenAlpha>().ResetToBeginning();
				other.collider.GetComponent<TweenAlpha>().Play();
				problemToBeSolvedByRemovingAlpha = other.gameObject;
				// Finish condition: alpha is at or below 0.2 and no other problem is mid-finish.
				// For example, alpha 0.18 with count 0 passes, count becomes 1, and later steps on
				// this or any problem skip this block.
				if (other.GetComponent<SpriteRenderer>().color.a <= 0.2f&&count==0)
				{
					// Stops the drill loop as soon as the hole is cleared, rather than waiting for
					// the tool to leave.
					SoundManager.instance.loopingCancel();
					SoundManager.instance.audioSource2.loop = false;
					count++;
					// The effect is parented to the problem, and its local offset is chosen per
					// hole name below, so it is disabled along with that hole.
					particleSystemPositioningGameobject = (GameObject)Instantiate(particleEffectOnTeeth);
					particleSystemPositioningGameobject.transform.parent = other.transform;
					if (other.collider.name == "teeth-hole-top")
					{
						particleSystemPositioningGameobject.transform.localPosition = new Vector3(1.255513f, 0.2433203f, 7.602535E-06f);
					}
					else if (other.collider.name == "teeth-hole-top-left")
					{
						particleSystemPositioningGameobject.transform.localPosition = new Vector3(-0.7992844f, 0.03049622f, 8.842079E-06f);
					}
					else if (other.collider.name == "teeth-hole-bottom-left")
					{
						particleSystemPositioningGameobject.transform.localPosition = new Vector3(-1.758216f, -1.298144f, 1.834525E-05f);
					}
					else if (other.collider.name == "teeth-hole-bottom")
					{
						particleSystemPositioningGameobject.transform.localPosition = new Vector3(0.9107714f, -1.737174f, 2.148542E-05f);
					}
					// Hands off to the coroutine, which scores, disables this hole after 2 seconds
					// and resets count.
					StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
				}
			}
		}
		else if (collider.name == "ToothBrushPartToBeUsed")
		{
			if (other.collider.name == "rigth-plaque" || other.collider.name == "left-plaque")
			{
				countForSound++;
				if (countForSound == 1 && !SoundManager.instance.audioSource2.isPlaying)
				{
					SoundManager.instance.BrushSound();
					// The brush sound loops while brushing continues. OnTriggerExit turns looping
					// off again.
					SoundManager.instance.audioSource2.loop = true;
				}
				brushFogParticlePositioning = (GameObject)Instantiate(brushFogParticle);
				brushFogParticlePositioning.transform.parent = transform.parent;
				brushFogParticlePositioning.transform.localScale = new Vector3(1, 1, 1);
				brushFogParticlePositioning.transform.localPosition = new Vector3(0, 1.65f, 0);

				other.collider.GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
				other.collider.GetComponent<TweenAlpha>().to = 0;
				other.collider.GetComponent<TweenAlpha>().ResetToBeginning();
				other.collider.GetComponent<TweenAlpha>().Play();
				problemToBeSolvedByRemovingAlpha = other.gameObject;
				// Same 0.2 alpha threshold and count latch as the hole cleaner. The brush branch
				// leaves the looping sound alone here, and only the exit handler stops it.
				if (other.GetComponent<SpriteRenderer>().color.a <= 0.2f&&count==0)
				{
					count++;
					particleSystemPositioningGameobject = (GameObject)Instantiate(particleEffectOnTeeth);
					particleSystemPositioningGameobject.transform.parent = other.transform;
					if (other.collider.name == "rigth-plaque")
					{
						particleSystemPositioningGameobject.transform.localPosition = new Vector3(0.01447146f, -0.06212182f, 2.148542E-05f);
					}
				    else if (other.collider.name == "left-plaque")
					{
						particleSystemPositioningGameobject.transform.localPosition = new Vector3(0.01926539f, 0.009999906f, 2.148542E-05f);
					}
				
					StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
				}
			}
		}
		else if (collider.name == "ToothWhitenerPartToBeUsed")
		{
			if (other.collider.name == "top-teethBAD" || other.collider.name == "bottom-right-teethBAD" || other.collider.name == "bottom-left-teethBAD")
			{
				countForSound++;
				// The goo is spawned only on the first step of a contact, but the fade below runs
				// on every step.
				if (countForSound == 1) { 
				if(!SoundManager.instance.audioSource2.isPlaying)
				{
					SoundManager.instance.BracesApplying();
				}
					
					if (other.collider.name == "top-teethBAD")
					{
						brushFogParticlePositioning = (GameObject)Instantiate(whitegoo);
						brushFogParticlePositioning.transform.parent = other.transform.parent;
						brushFogParticlePositioning.transform.localScale = new Vector3(30, 30, 1);
						// Checks the object three levels above this tool part. Under a parent
						// named forCharacter3, the goo sits lower by a fixed y offset: for example
						// -100.6 instead of -49.69488 for the top tooth.
						if (collider.transform.parent.parent.parent.name == "forCharacter3")
						{
							brushFogParticlePositioning.transform.localPosition = new Vector3(-14.61022f, -100.6f, 0);
						}
						else
						{
						brushFogParticlePositioning.transform.localPosition = new Vector3(-14.61022f, -49.69488f, 0);
						}
						brushFogParticlePositioning.transform.localRotation = Quaternion.Euler(0, 0, 0);
					}
					else if (other.collider.name == "bottom-right-teethBAD")
					{
						brushFogParticlePositioning = (GameObject)Instantiate(whitegoo);
						brushFogParticlePositioning.transform.parent = other.transform.parent;
						brushFogParticlePositioning.transform.localScale = new Vector3(30, 30, 1);
						if (collider.transform.parent.parent.parent.name == "forCharacter3")
						{
							brushFogParticlePositioning.transform.localPosition = new Vector3(117.2887f, -195.1902f, 0);
						}
						else
						{
							brushFogParticlePositioning.transform.localPosition = new Vector3(117.2887f, -148.1872f, 0);
						}
						brushFogParticlePositioning.transform.localRotation = Quaternion.Euler(0, 0, 0);
					}
					else if (other.collider.name == "bottom-left-teethBAD")
					{
						brushFogParticlePositioning = (GameObject)Instantiate(whitegoo);
						brushFogParticlePositioning.transform.parent = other.transform.parent;
						brushFogParticlePositioning.transform.localScale = new Vector3(30, 30, 1);
						if (collider.transform.parent.parent.parent.name == "forCharacter3")
						{
							brushFogParticlePositioning.transform.localPosition = new Vector3(-77.95206f, -213.94f, 0);
						}
						else
						{
							brushFogParticlePositioning.transform.localPosition = new Vector3(-77.95206f, -163.9054f, 0);
						}
						brushFogParticlePositioning.transform.localRotation = Quaternion.Euler(0, 0, 0);
					}
				}
				// Same step-by-step fade and 0.2 finish check as the other alpha tools, applied to
				// whichever bad tooth is touched.
				other.collider.GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
				other.collider.GetComponent<TweenAlpha>().to = 0;
				other.collider.GetComponent<TweenAlpha>().ResetToBeginning();
				other.collider.GetComponent<TweenAlpha>().Play();
				problemToBeSolvedByRemovingAlpha = other.gameObject;
				if (other.GetComponent<SpriteRenderer>().color.a <= 0.2f&&count==0)
				{
					count++;
					particleSystemPositioningGameobject = (GameObject)Instantiate(particleEffectOnTeeth);
					particleSystemPositioningGameobject.transform.parent = other.transform;
					if (other.collider.name == "top-teethBAD")
					{
						particleSystemPositioningGameobject.transform.localPosition = new Vector3(0.1359912f, -0.09630153f, 8.817115E-06f);
					}
					else if (other.collider.name == "bottom-right-teethBAD")
					{
						particleSystemPositioningGameobject.transform.localPosition = new Vector3(0.02854284f, 0.0304952f, 8.842079E-06f);
					}
					else if (other.collider.name == "bottom-left-teethBAD")
					{
						particleSystemPositioningGameobject.transform.localPosition = new Vector3(-0.03888448f, 0.2726029f, 1.272782E-05f);
					}
					StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
				}
			}
		}
		else if (collider.name == "ToothChocolatePluckerPartToBeUsed")
		{
			// The count==0 check in the condition makes the plucker act once: the first step that
			// touches a free candy finishes it, and later steps fall through until count is reset.
			if (other.collider.name == "candy-top-teeth"&&count==0)
			{
				countForSound++;
				if (countForSound == 1&&!SoundManager.instance.audioSource2.isPlaying)
				{
					SoundManager.instance.RemovingChocolate();
				}
				// Instead of fading, the candy slides to y = -400 through its position tween,
				// taking the spawned needle child with it.
				other.collider.GetComponent<TweenPosition>().to.y = -400;
				other.collider.GetComponent<TweenPosition>().ResetToBeginning();
				other.collider.GetComponent<TweenPosition>().Play();
				problemToBeSolvedByRemovingAlpha = other.gameObject;
				// Count is raised before the coroutine starts, which blocks other candies while
				// this one's 1 second wait runs.
				count++;
				needleForChocolateRemovingPositioning = (GameObject)Instantiate(needleForChocolateRemoving);
				needleForChocolateRemovingPositioning.transform.parent = other.transform;
				needleForChocolateRemovingPositioning.transform.localScale = new Vector3(1, 1, 1);
				needleForChocolateRemovingPositioning.transform.localPosition = new Vector3(-1.75f, 0.13f, 1);
				needleForChocolateRemovingPositioning.transform.localRotation = Quaternion.Euler(0, 0, -70.58002f);
				// Sorting order 8 draws the needle above lower-ordered sprites on the same layer.
				needleForChocolateRemovingPositioning.GetComponent<SpriteRenderer>().sortingOrder = 8;
				StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
			}
			else if (other.collider.name == "candy-bottom-teeth"&&count==0)
			{
				countForSound++;
				if (countForSound == 1&&!SoundManager.instance.audioSource2.isPlaying)
				{
					SoundManager.instance.RemovingChocolate();
				}
				other.collider.GetComponent<TweenPosition>().to.y = -400;
				other.collider.GetComponent<TweenPosition>().ResetToBeginning();
				other.collider.GetComponent<TweenPosition>().Play();
				problemToBeSolvedByRemovingAlpha = other.gameObject;
				count++;
				needleForChocolateRemovingPositioning = (GameObject)Instantiate(needleForChocolateRemoving);
				needleForChocolateRemovingPositioning.transform.parent = other.transform;
				needleForChocolateRemovingPositioning.transform.localScale = new Vector3(1, 1, 1);
				needleForChocolateRemovingPositioning.transform.localPosition = new Vector3(1.7f, -0.7f, 0);
				needleForChocolateRemovingPositioning.transform.localRotation = Quaternion.Euler(-1.866952E-05f, -179.9988f, -133f);
				needleForChocolateRemovingPositioning.GetComponent<SpriteRenderer>().sortingOrder = 8;
				StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
			}
			else if (other.collider.name == "candy-bottom-teeth-2"&&count==0)
			{
				countForSound++;
				if (countForSound == 1&&!SoundManager.instance.audioSource2.isPlaying)
				{
					SoundManager.instance.RemovingChocolate();
				}
				other.collider.GetComponent<TweenPosition>().to.y = -400;
				other.collider.GetComponent<TweenPosition>().ResetToBeginning();
				other.collider.GetComponent<TweenPosition>().Play();
				problemToBeSolvedByRemovingAlpha = other.gameObject;
				count++;
				needleForChocolateRemovingPositioning = (GameObject)Instantiate(needleForChocolateRemoving);
				needleForChocolateRemovingPositioning.transform.parent = other.transform;
				needleForChocolateRemovingPositioning.transform.localScale = new Vector3(1, 1, 1);
				needleForChocolateRemovingPositioning.transform.localPosition = new Vector3(3.51f, -1.31f, 1);
				needleForChocolateRemovingPositioning.transform.localRotation = Quaternion.Euler(-1.866934E-05f, -180, -67.19003f);
				needleForChocolateRemovingPositioning.GetComponent<SpriteRenderer>().sortingOrder = 8;
				StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
			}
		}
		else if (collider.name == "FoulCleanerPartToBeUsed")
		{
			// On the first step, the spray sound starts only if nothing is playing. On later
			// steps, once the clip has ended, looping is turned off so the spray does not restart.
			if (other.collider.name == "green-foul")
			{
				countForSound++;
				if (countForSound == 1)
				{
				if(!SoundManager.instance.audioSource2.isPlaying)
				{
					SoundManager.instance.SprayingOnProblems();
				}
				}
				else 
				{
					if(!SoundManager.instance.audioSource2.isPlaying)
				{
					SoundManager.instance.audioSource2.loop = false;
				}
				}
				// A spray instance is spawned under the tool's parent on every stay step.
				sprayParticlePositioning = (GameObject)Instantiate(sprayParticle);
				sprayParticlePositioning.transform.parent = transform.parent;
				sprayParticlePositioning.transform.localScale = new Vector3(1, 1, 1);
				sprayParticlePositioning.transform.localPosition = new Vector3(0.5f, 1.5f, 0);

				other.collider.GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
				other.collider.GetComponent<TweenAlpha>().to = 0;
				other.collider.GetComponent<TweenAlpha>().ResetToBeginning();
				other.collider.GetComponent<TweenAlpha>().Play();
				problemToBeSolvedByRemovingAlpha = other.gameObject;
				// The foul has one fixed effect offset, since there is only one foul object to
				// match.
				if (other.GetComponent<SpriteRenderer>().color.a <= 0.2f&&count==0)
				{
					count++;
					particleSystemPositioningGameobject = (GameObject)Instantiate(particleEffectOnTeeth);
					particleSystemPositioningGameobject.transform.parent = other.transform;
					particleSystemPositioningGameobject.transform.localPosition = new Vector3(0.1359912f, -0.74f, 8.817115E-06f);
					StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
				}
			}
		}
		else if (collider.name == "GermCleanerPartToBeUsed")
		{
			// Both germs share one branch. The effect offset is picked by name after the 0.2 alpha
			// finish check.
			if (other.collider.name == "Germ1" || other.collider.name == "Germ2")
			{
				countForSound++;
				if (countForSound == 1&&!SoundManager.instance.audioSource2.isPlaying)
				{
					SoundManager.instance.SprayingOnProblemsFromwhitener();
				}
				sprayParticlePositioning = (GameObject)Instantiate(sprayParticle);
				sprayParticlePositioning.transform.parent = transform.parent;
				sprayParticlePositioning.transform.localScale = new Vector3(1, 1, 1);
				sprayParticlePositioning.transform.localPosition = new Vector3(-0.5f, 1.75f, 0);
				// Rotated 90 degrees on z, unlike the foul cleaner's spray, so it points in
				// another direction from a different offset.
				sprayParticlePositioning.transform.localRotation = Quaternion.Euler(0, 1.5f, 90);

				other.collider.GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
				other.collider.GetComponent<TweenAlpha>().to = 0;
				other.collider.GetComponent<TweenAlpha>().ResetToBeginning();
				other.collider.GetComponent<TweenAlpha>().Play();
				problemToBeSolvedByRemovingAlpha = other.gameObject;
				if (other.GetComponent<SpriteRenderer>().color.a <= 0.2f&&count==0)
				{
					count++;
					particleSystemPositioningGameobject = (GameObject)Instantiate(particleEffectOnTeeth);
					particleSystemPositioningGameobject.transform.parent = other.transform;
					if (other.collider.name == "Germ1")
					{
						particleSystemPositioningGameobject.transform.localPosition = new Vector3(-1.54f, -0.84f, 8.817115E-06f);
					}
					if (other.collider.name == "Germ2")
					{
						particleSystemPositioningGameobject.transform.localPosition = new Vector3(1.5f, -0.74f, 8.817115E-06f);
					}
					StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
				}
			}
		}
		else if (collider.name == "BracesPartToBeUsed")
		{
			// Braces have no fade and no count latch. Touching a slot shows its braces, disables
			// the slot's collider so it cannot trigger again, and scores right away.
			if (other.collider.name == "top-teeth-braces")
			{
				countForSound++;
				// This sound plays on the first step even if audioSource2 is busy, unlike most
				// branches.
				if (countForSound == 1) { SoundManager.instance.BracesApplying();
				}
				topBraces.SetActive(true);
				// Without this, OnTriggerStay would score again on every physics step while the
				// tool stays on the slot.
				other.collider.enabled = false;
				if (GameObject.Find("MainGamePlayPanelForCharacter1(Clone)") != null)
				{
					GameOverScriptChar1.instance.IncreaseCountByOne();
				}
				if (GameObject.Find("MainGamePlayPanelForCharacter2(Clone)") != null)
				{
					GameOverScriptChar2.instance.IncreaseCountByOne();
				}
				if (GameObject.Find("MainGamePlayPanelForCharacter3(Clone)") != null)
				{
					GameOverScriptChar3.instance.IncreaseCountByOne();
				}
				if (GameObject.Find("MainGamePlayPanelForCharacter4(Clone)") != null)
				{
					GameOverScriptChar4.instance.IncreaseCountByOne();
				}
			}
			else if (other.collider.name == "bottom-teeth-braces")
			{
				countForSound++;
				if (countForSound == 1) { SoundManager.instance.BracesApplying();
				}
				// Mirrors the top branch for the lower slot, with the same one-time collider
				// disable and immediate score.
				bottomBraces.SetActive(true);
				other.collider.enabled = false;
				if (GameObject.Find("MainGamePlayPanelForCharacter1(Clone)") != null)
				{
					GameOverScriptChar1.instance.IncreaseCountByOne();
				}
				if (GameObject.Find("MainGamePlayPanelForCharacter2(Clone)") != null)
				{
					GameOverScriptChar2.instance.IncreaseCountByOne();
				}
				if (GameObject.Find("MainGamePlayPanelForCharacter3(Clone)") != null)
				{
					GameOverScriptChar3.instance.IncreaseCountByOne();
				}
				if (GameObject.Find("MainGamePlayPanelForCharacter4(Clone)") != null)
				{
					GameOverScriptChar4.instance.IncreaseCountByOne();
				}
			}
		}
		else if (collider.name == "SalivaCleanerPartToBeUsed")
		{
			if (other.collider.name == "saliva")
			{
				countForSound++;
				if (countForSound == 1&&!SoundManager.instance.audioSource2.isPlaying)
				{
					SoundManager.instance.SalivaCleaning();
				}
				other.collider.GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
				other.collider.GetComponent<TweenAlpha>().to = 0;
				other.collider.GetComponent<TweenAlpha>().ResetToBeginning();
				other.collider.GetComponent<TweenAlpha>().Play();
				problemToBeSolvedByRemovingAlpha = other.gameObject;
				if (other.GetComponent<SpriteRenderer>().color.a <= 0.2f&&count==0)
				{
					count++;
					particleSystemPositioningGameobject = (GameObject)Instantiate(particleEffectOnTeeth);
					particleSystemPositioningGameobject.transform.parent = other.transform;
					particleSystemPositioningGameobject.transform.localPosition = new Vector3(-0.2730655f, 0.3467484f, 3.288288E-07f);
					StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
				}
			}
		}
		else if (collider.name == "FungusCleanerPartToBeUsed")
		{
			// The fungus branch finishes on the first touch with count 0: it spawns the injection
			// on the fungus and plays its sound with no isPlaying check. It is the tool whose loop
			// setting OnTriggerExit leaves alone.
			if (other.collider.name == "fungus-1"&&count==0)
			{
				countForSound++;
				count++;
				injectionForFungusPositioning = (GameObject)Instantiate(injectionForFungus);
				injectionForFungusPositioning.transform.parent = other.transform;
				injectionForFungusPositioning.transform.localScale = new Vector3(1, 1, 1);
				injectionForFungusPositioning.transform.localPosition = new Vector3(-2.43f, -0.15f, 1);
				injectionForFungusPositioning.transform.localRotation = Quaternion.Euler(0, 0, -70.58002f);
				// Played directly, whatever is already on audioSource2.
				SoundManager.instance.FungusSolvingByInjection();
				StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
			}
			else if (other.collider.name == "fungus-2"&&count==0)
			{
				countForSound++;
				count++;
				injectionForFungusPositioning = (GameObject)Instantiate(injectionForFungus);
				injectionForFungusPositioning.transform.parent = other.transform;
				injectionForFungusPositioning.transform.localScale = new Vector3(1, 1, 1);
				injectionForFungusPositioning.transform.localPosition = new Vector3(1.763336f, 1.080756f, 1);
				injectionForFungusPositioning.transform.localRotation = Quaternion.Euler(0, 0, 135.67f);
				SoundManager.instance.FungusSolvingByInjection();
				StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
			}
		}
		else if (collider.name == "BlackTeethRemoverPartToBeUsed")
		{
			// Works like the chocolate plucker, but slides the tooth to y = -537.2 and uses the
			// black-teeth plucker prefab.
			if (other.collider.name == "top-black-teeth" && count == 0)
			{
				countForSound++;
				if (countForSound == 1) {
					SoundManager.instance.RemovingBlackTeeth();
				}
				other.collider.GetComponent<TweenPosition>().to.y = -537.2f;
				other.collider.GetComponent<TweenPosition>().ResetToBeginning();
				other.collider.GetComponent<TweenPosition>().Play();
				problemToBeSolvedByRemovingAlpha = other.gameObject;
				count++;
				pluckerForBlackTeethPositioning = (GameObject)Instantiate(pluckerForBlackTeeth);
				pluckerForBlackTeethPositioning.transform.parent = other.transform;
				pluckerForBlackTeethPositioning.transform.localScale = new Vector3(1, 1, 1);
				pluckerForBlackTeethPositioning.transform.localPosition = new Vector3(-0.62f, -1.38f, 1);
				pluckerForBlackTeethPositioning.transform.localRotation = Quaternion.Euler(0, 0, -25.56003f);
				// Sorting order 7, one below the chocolate needle's 8.
				pluckerForBlackTeethPositioning.GetComponent<SpriteRenderer>().sortingOrder = 7;
				StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
			}
			else if (other.collider.name == "bottom-black-teeth"&&count==0)
			{
				countForSound++;
				if (countForSound == 1) { 
				SoundManager.instance.RemovingBlackTeeth();
				}
				other.collider.GetComponent<TweenPosition>().to.y = -537.2f;
				other.collider.GetComponent<TweenPosition>().ResetToBeginning();
				other.collider.GetComponent<TweenPosition>().Play();
				problemToBeSolvedByRemovingAlpha = other.gameObject;
				count++;
				pluckerForBlackTeethPositioning = (GameObject)Instantiate(pluckerForBlackTeeth);
				pluckerForBlackTeethPositioning.transform.parent = other.transform;
				pluckerForBlackTeethPositioning.transform.localScale = new Vector3(1, 1, 1);
				pluckerForBlackTeethPositioning.transform.localPosition = new Vector3(0.8f, 1.5f, 1);
				pluckerForBlackTeethPositioning.transform.localRotation = Quaternion.Euler(0, 0, 151.12f);
				pluckerForBlackTeethPositioning.GetComponent<SpriteRenderer>().sortingOrder = 7;
				StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
			}
		}
		else if (collider.name == "AirPressurePartToBeUsed")
		{
			// The air pressure tool's target is the whole character-4 panel, found by its clone
			// name, not a single problem sprite.
			if (other.collider.name == "MainGamePlayPanelForCharacter4(Clone)")
			{
				// After the first step, looping is turned off once the current clip has ended, as
				// in the foul cleaner branch.
				countForSound++;
				if (countForSound == 1)
				{
					if(!SoundManager.instance.audioSource2.isPlaying)
				{
					SoundManager.instance.SprayingOnProblemsFromwhitener();
				}
				}
				else
				{
					if(!SoundManager.instance.audioSource2.isPlaying)
				{
					SoundManager.instance.audioSource2.loop = false;
				}
				}
				// A spray instance is spawned under the tool's parent on every step of the
				// contact.
				sprayParticlePositioning = (GameObject)Instantiate(sprayParticle);
				sprayParticlePositioning.transform.parent = transform.parent;
				sprayParticlePositioning.transform.localScale = new Vector3(1, 1, 1);
				sprayParticlePositioning.transform.localPosition = new Vector3(-1.034988f, 1.162008f, -0.7305492f);
				sprayParticlePositioning.transform.localRotation = Quaternion.Euler(0, 1.5f, 109.8f);
				// The calls are queued once per contact, on its first step. Each call runs 2 or 4
				// seconds later.
				if (countForSound == 1)
				{
					Invoke("increaseTimeForAirPressureBy1", 2);
					Invoke("increaseCountBy1", 4);
				}
			}
		}
	}
	/// <summary>
	/// Raises count and spawns a panel effect only while count is 3 or less. From count 0, the
	/// first three queued calls spawn effects (count 1, 2, 3), and any later call only raises
	/// count.
	/// </summary>
	void increaseTimeForAirPressureBy1()
	{
		count++;
		if (count <= 3)
		{
			particleSystemPositioningGameobject = (GameObject)Instantiate(particleEffectOnTeeth);
			// The effect is parented to the panel found by name. If that panel no longer exists
			// when this call runs, Find returns null and reading its transform throws.
			particleSystemPositioningGameobject.transform.parent = GameObject.Find("MainGamePlayPanelForCharacter4(Clone)").transform;
			particleSystemPositioningGameobject.transform.localPosition = new Vector3(-0.2730655f, -39.47188f, 3.288288E-07f);
		}
	}
	
	/// <summary>
	/// Adds a point to character 4 for each queued call, whatever count is. It also stops
	/// audioSource2, which ends any spray sound still playing from that contact.
	/// </summary>
	void increaseCountBy1()
	{
		GameOverScriptChar4.instance.IncreaseCountByOne();
		SoundManager.instance.audioSource2.Stop();
	}
}
