/*
 * Handles the cat's trigger contacts: it decides death, shield use, scoring and the knocking over
 * of dynamic objects, and reports each result through the shared CatController. Update records a
 * per-frame velocity from position changes, and OnTriggerEnter later uses it to push dynamic
 * bodies. With isNeg false the object reacts to the "Point", "Statick" and "Dynamic" tags. With
 * isNeg true it reacts to "Ground": it kills the cat while the current boss still has health, and
 * otherwise finishes the level through endLine and Win. OnTriggerExit clears the shield flag when
 * the cat leaves a hazard.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cat : MonoBehaviour
{
    public bool isNeg;
    public CatController catController;
    public BossController bossController;
    public Vector3 pos;
    public Vector3 velocity;
 
    void Start()
    {
        bossController = FindObjectOfType<BossController>();
        catController = FindObjectOfType<CatController>();
    }
    void Update()
    {
        // Velocity comes from the position change divided by frame time; e.g. 0.1 units moved in a
        // 0.02 s frame gives 5 units/s. On the first frame pos is still zero, so that frame's
        // value measures the distance from the origin.
        velocity = (transform.position - pos) / Time.deltaTime;
        pos = transform.position;
    }
    private void OnTriggerEnter(Collider other)
    {

        // The check passes unless the cat is dead and the level is already won.
        if (catController.isCatAlive || !catController.Win)
        {
            // While safe mode has time left, hazard and dynamic-object contacts are ignored.
            if (!catController.safeMode)
            {
                if (!isNeg)
                {
                    if (other.tag == "Point" || other.tag == "Statick")
                    {
                        if (catController.isCatAlive)
                        {
                            // A shield absorbs the hit and is hidden, but wasShield stays true
                            // until OnTriggerExit, so every hazard contact during that overlap is
                            // also absorbed.
                            if (!catController.wasShield)
                            {
                                catController.isCatAlive = false;
                                // The cat is reparented to the object it hit so that it stays
                                // stuck to it.
                                catController.Cat.transform.parent = other.transform;
                                catController.Cat.transform.localScale = Vector3.one;
                                // Scale is reset to one first and then set to the reciprocal of
                                // this object's world scale on each axis; e.g. a world scale of 2
                                // gives a local scale of 0.5.
                                catController.Cat.transform.localScale = new Vector3(1f / transform.lossyScale.x, 1f / transform.lossyScale.y, 1f / transform.lossyScale.z);
                                if (!CatController.soundOff)
                                    catController.deathSound.Play();
                            }
                            else { 
                                // After the cat has died, contacts with a hazard do nothing more,
                                // because this branch needs isCatAlive.
                                if (!CatController.soundOff)
                                    catController.shieldAudio.Play();
                                catController.shieldObj.SetActive(false);
                                Instantiate(catController.shieldParticle, transform.position,Quaternion.identity);
                            }
                        }
                    }
                } if (!isNeg && other.tag == "Dynamic")
                {
                    // Only a body that is still kinematic (not yet knocked loose) adds score. The
                    // bonus is currentLvl + 1, so level index 4 adds 5.
                    if (other.GetComponent<Rigidbody>().isKinematic == true)
                    {
                        catController.score = catController.score + SavingGame._savingGame.levels.currentLvl + 1;
                    }
                    // Every DynamicObj under the hit object's parent is handed to physics and
                    // nudged along the tracked velocity, so the hit object must have a parent.
                    foreach (DynamicObj dyn in other.transform.parent.GetComponentsInChildren<DynamicObj>())
                    {
                        dyn._rigidbody.isKinematic = false;
                        dyn._rigidbody.useGravity = true;
                        dyn._rigidbody.AddForce(velocity * 5f, ForceMode.Force);
                    }

                    // The hit body gets an impulse opposite to this Rigidbody's velocity, plus a
                    // sideways force from its x component alone. Both objects need a Rigidbody.
                    other.GetComponent<Rigidbody>().AddForce(GetComponent<Rigidbody>().velocity * -100f, ForceMode.Impulse);
                    Vector3 sideVelocity = new Vector3(GetComponent<Rigidbody>().velocity.x, 0f, 0f);
                    other.GetComponent<Rigidbody>().AddForce(sideVelocity * 1000f);
                }
            }
        }
        // Runs whatever the alive or win state is; the inner checks guard it.
        if (isNeg)
        {
            if (other.tag == "Ground")
            {
                catController.isGround = true;
                // bossController is null when no BossController is in the scene, and then touching
                // the ground leads to the finish branch.
                if (bossController != null && bossController.bosses[bossController.BossLvl].health > 0)
                {
                    if (catController.isCatAlive)
                {
                        catController.Cat.transform.parent = other.transform;
                        catController.Cat.transform.localScale = Vector3.one;
                        catController.Cat.transform.localScale = new Vector3(1f / transform.lossyScale.x, 1f / transform.lossyScale.y, 1f / transform.lossyScale.z);
                        if (!CatController.soundOff)
                            catController.deathSound.Play();
                        catController.isCatAlive = false;
                    }
                }
                else
                {
                    if (!catController.isCatAlive && catController.Kitties.Count == 0)
                        if (!LevelDesigner.isBosLvl)
                            catController.isCatAlive = false;
                    // The Win guard makes the finish run once: endLine detaches the rope before
                    // Win is set.
                    if (!catController.Win && catController.isCatAlive)
                    {
                        catController._ground = other.gameObject;
                        catController.endLine();
                        catController.Win = true;
                    }
                }

            }
        }

    }

    /// <summary>
    /// Leaving a hazard ends the shield's absorption window that was opened in OnTriggerEnter.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (!catController.safeMode)
        {
            if (!isNeg)
            {
                if (other.tag == "Point" || other.tag == "Statick")
                {
                    catController.wasShield=false;
                }
            }
        }
    }
    /// <summary>
    /// Waits ztime seconds of scaled time and then invokes act. It runs only when started with
    /// StartCoroutine.
    /// </summary>
    IEnumerator doItInTime(float ztime, System.Action act)
    {
        yield return new WaitForSeconds(ztime);
        act();
    }
}
