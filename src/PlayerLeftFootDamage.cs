/*
 * Applies a foot hit to whichever male, girl, police or zombie character enters this trigger,
 * chosen by tag. Each branch finds the character's fight script by a scene path under the tag's
 * root object and applies fixed damage. Male, girl and zombie hits also show that character's
 * canvas, and a 5 second coroutine then hides every canvas of that kind. Male and girl hits start
 * a run-away coroutine on the character's own fight script. At zero health the branch plays death,
 * stops movement and physics, adds one to GameHandle.KILL_TARGET, drops a copy of money except for
 * zombies, and destroys the character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerLeftFootDamage : MonoBehaviour {
    /// <summary>
    /// Scene paths rebuilt on each use. Every write is read straight after, so a value left by an
    /// earlier call or coroutine never matters.
    /// </summary>
    private string MyName;
    private string girlname;
    private string policename;
    private string zombie;

    private string malecanvas;
    private string girlcanvas;
    private string zombiecanvas;
    /// <summary>
    /// Copied 0.1 units above each dead male, girl or officer; zombies leave nothing.
    /// </summary>
    public GameObject money;

    // Use this for initialization
    void Start () {
        // Every canvas starts hidden. FindGameObjectsWithTag returns only active objects, and each
        // one needs a canvas child at /MaleCharacter/name/canvas under a root MaleCharacter, or
        // GetComponent is called on null and throws.
        foreach (GameObject male in GameObject.FindGameObjectsWithTag("male")) {
            malecanvas = "/MaleCharacter/" + male.name + "/canvas";
            GameObject canvasObject = GameObject.Find(malecanvas);
            Canvas canvas = canvasObject.GetComponent<Canvas>();
            canvas.enabled = false;
        }

        foreach (GameObject girl in GameObject.FindGameObjectsWithTag("girl")) {
            girlcanvas = "/GirlCharacter/" + girl.name + "/canvas";
            GameObject canvasObject = GameObject.Find(girlcanvas);
            Canvas canvas = canvasObject.GetComponent<Canvas>();
            canvas.enabled = false;
        }
        foreach (GameObject zombie in GameObject.FindGameObjectsWithTag("zombie")) {
            zombiecanvas = "/ZombieCharacter/" + zombie.name + "/canvas";
            GameObject canvasObject = GameObject.Find(zombiecanvas);
            Canvas canvas = canvasObject.GetComponent<Canvas>();
            canvas.enabled = false;
        }

    }

    /// <summary>
    /// Dispatches on the entering collider's tag, and any other tag is ignored. Each character is
    /// found again by path under its root object, so col and go1 are taken to be the same object.
    /// </summary>
    public void OnTriggerEnter(Collider col) {

        if (col.gameObject.tag == "male") {
            MyName = "MaleCharacter/" + col.gameObject.name;
            GameObject go1 = GameObject.Find(MyName);
            MaleFightControl mc1 = go1.GetComponent<MaleFightControl>();
            malecanvas = "/MaleCharacter/" + col.gameObject.name + "/canvas";
            GameObject canvasObject = GameObject.Find(malecanvas);
            Canvas canvas = canvasObject.GetComponent<Canvas>();
            canvas.enabled = true;
            // This coroutine runs on this script and, after 5 seconds, hides the canvas of every
            // male. A hit on another male shortly after can therefore have its canvas hidden
            // early.
            StartCoroutine(disablemalecanvas(col.gameObject));
            col.GetComponent<Animation>().CrossFade("receive_punch");

            // Damage comes before the run coroutine and the health check, so a killing hit still
            // starts maleanim. The StopAllCoroutines below then ends it before its first wait is
            // over.
            mc1.MaleTakeDamage(20);
            GameObject soundObject = GameObject.Find("ForSound");
            BGSound bgsound = soundObject.GetComponent<BGSound>();
            bgsound.ManHitPlay();

            // Runs on the kicked male's own script and for him alone, so a kick on another male
            // neither redirects it nor, on death, stops it. Every hit starts another instance.
            mc1.StartCoroutine(maleanim(col.gameObject));
            if (mc1.MaleHealth <= 0) {
                mc1.StopAllCoroutines();
                col.GetComponent<Animation>().Play("death");
                // All rotation and position axes are frozen and gravity removed, so the body stays
                // where it fell while the death clip plays.
                go1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
                go1.GetComponent<Rigidbody>().useGravity = false;
                WanderMale wander = go1.GetComponent<WanderMale>();
                wander.enabled = false;
                // With the capsule gone and WanderMale off, only the death clip runs until the
                // object is removed 3 seconds later.
                Destroy(go1.GetComponent<CapsuleCollider>());
                // A static count on GameHandle, raised once per death in each branch here.
                GameHandle.KILL_TARGET += 1;
                Vector3 newpos1 = new Vector3(col.gameObject.transform.position.x, col.gameObject.transform.position.y + 0.1f, col.gameObject.transform.position.z);
                Instantiate(money, newpos1, Quaternion.identity);
                Destroy(col.gameObject, 3);
            }
        }
        else if (col.gameObject.tag == "girl") {
            // Same flow as the male branch with GirlFightControl and 20 damage, except the hit
            // clip and damage come before the canvas is shown.
            girlname = "GirlCharacter/" + col.gameObject.name;
            GameObject go1 = GameObject.Find(girlname);
            GirlFightControl gf = go1.GetComponent<GirlFightControl>();
            col.GetComponent<Animation>().CrossFade("receive_punch");
            gf.girlTakeDamage(20);
            girlcanvas = "/GirlCharacter/" + col.gameObject.name + "/canvas";
            GameObject canvasObject = GameObject.Find(girlcanvas);
            Canvas canvas = canvasObject.GetComponent<Canvas>();
            canvas.enabled = true;
            StartCoroutine(disablegirlcanvas(col.gameObject));
            GameObject soundObject = GameObject.Find("ForSound");
            BGSound bgsound = soundObject.GetComponent<BGSound>();
            bgsound.GirlHitPlay();

            // Runs on the girl's fight script, so her StopAllCoroutines on death ends it, as with
            // the male.
            gf.StartCoroutine(girlanim(col.gameObject));
            if (gf.GirlHealth <= 0) {
                gf.StopAllCoroutines();
                col.GetComponent<Animation>().Play("death");
                go1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
                go1.GetComponent<Rigidbody>().useGravity = false;
                WanderGirl wander = go1.GetComponent<WanderGirl>();
                wander.enabled = false;
                Destroy(go1.GetComponent<CapsuleCollider>());
                GameHandle.KILL_TARGET += 1;
                Vector3 newpos1 = new Vector3(col.gameObject.transform.position.x, col.gameObject.transform.position.y + 0.1f, col.gameObject.transform.position.z);
                Instantiate(money, newpos1, Quaternion.identity);
                Destroy(col.gameObject, 3);
            }
        }

        else if (col.gameObject.tag == "police") {
            // Officers sit under a root named police, and this branch shows no canvas and starts
            // no run coroutine.
            policename = "police/" + col.gameObject.name;
            GameObject go1 = GameObject.Find(policename);
            PoliceFightControl pc1 = go1.GetComponent<PoliceFightControl>();
            col.GetComponent<Animation>().Play("receive_punch");
            GameObject soundObject = GameObject.Find("ForSound");
            BGSound bgsound = soundObject.GetComponent<BGSound>();
            bgsound.ManHitPlay();
            // PoliceTakeDamage clamps health at 0, so the check below meets exactly 0. From 100,
            // twelve hits leave 4, and the thirteenth gives -4, clamped to 0.
            pc1.PoliceTakeDamage(8);
            if (pc1.policehealth <= 0) {
                pc1.stoppunching();
                col.GetComponent<Animation>().Stop();
                col.GetComponent<Animation>().Play("death");
                col.gameObject.GetComponent<Rigidbody>().useGravity = false;
                Vector3 newpos1 = new Vector3(col.gameObject.transform.position.x, col.gameObject.transform.position.y + 0.1f, col.gameObject.transform.position.z);
                Instantiate(money, newpos1, Quaternion.identity);
                go1.GetComponent<Collider>().enabled = false;
                go1.GetComponent<CapsuleCollider>().enabled = false;
                GameHandle.KILL_TARGET += 1;
                // Unlike the other branches, Destroy has no delay here, so the officer is removed
                // at the end of this frame.
                Destroy(col.gameObject);
            }

        }
        else if (col.gameObject.tag == "zombie") {
            // Zombies take 4 per hit and get no hit clip, sound or run coroutine; they drop no
            // money.
            zombie = "ZombieCharacter/" + col.gameObject.name;
            GameObject go1 = GameObject.Find(zombie);
            ZombieFightControl zf = go1.GetComponent<ZombieFightControl>();

            zombiecanvas = "/ZombieCharacter/" + col.gameObject.name + "/canvas";
            GameObject canvasObject = GameObject.Find(zombiecanvas);
            Canvas canvas = canvasObject.GetComponent<Canvas>();
            canvas.enabled = true;
            StartCoroutine(disablezombiecanvas(col.gameObject));


            zf.ZombieTakeDamage(4);
            if (zf.ZombieHealth <= 0) {
                go1.GetComponent<Animation>().Play("death");
                go1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
                go1.GetComponent<Rigidbody>().useGravity = false;
                WanderZombie wander = go1.GetComponent<WanderZombie>();
                wander.enabled = false;
                Destroy(go1.GetComponent<CapsuleCollider>());
                // Besides the body capsule, the SphereColliders on the ZombieTrigger child and on
                // the right-hand bone are removed too. Each path must exist, or Find returns null
                // and GetComponent throws.
                string triggerPath = "ZombieCharacter/" + col.gameObject.name + "/ZombieTrigger";
                GameObject trigger = GameObject.Find(triggerPath);
                Destroy(trigger.GetComponent<SphereCollider>());

                string handPath = "ZombieCharacter/" + col.gameObject.name + "/Bind_Hips/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_RightShoulder/Bind_RightArm/Bind_RightForeArm/Bind_RightHand";
                GameObject hand = GameObject.Find(handPath);
                Destroy(hand.GetComponent<SphereCollider>());
                GameHandle.KILL_TARGET += 1;

                // Removed after 2 seconds, one second sooner than males and girls.
                Destroy(col.gameObject, 2);

            }

        }


    }

    /// <summary>
    /// Runs 0.5 seconds after a hit, on the girl that hit reached. Speed goes from 0.9 back to 0.4
    /// after 20 seconds. An older instance still resets speed 20 seconds after its own start.
    /// </summary>
    IEnumerator girlanim(GameObject tempgirl) {
        yield return new WaitForSeconds(0.5f);
        // The girl is looked up again by name after the wait to reach her WanderGirl.
        girlname = "GirlCharacter/" + tempgirl.name;
        GameObject go2 = GameObject.Find(girlname);
        WanderGirl wander = go2.GetComponent<WanderGirl>();

        // Walk is stopped outright and run crossfaded in; the reverse happens after the 20 second
        // wait.
        tempgirl.GetComponent<Animation>().Stop("walk");
        tempgirl.GetComponent<Animation>().CrossFade("run");
        wander.speed = 0.9f;
        yield return new WaitForSeconds(20);
        wander.speed = 0.4f;
        tempgirl.GetComponent<Animation>().CrossFade("walk");
        tempgirl.GetComponent<Animation>().Stop("run");



    }
    /// <summary>
    /// Same as girlanim, but for a male.
    /// </summary>
    IEnumerator maleanim(GameObject tempmale) {
        yield return new WaitForSeconds(0.5f);

        // Rewrites the shared MyName field. OnTriggerEnter writes it just before each read, so the
        // two never clash.
        MyName = "MaleCharacter/" + tempmale.name;
        GameObject go2 = GameObject.Find(MyName);
        WanderMale wander = go2.GetComponent<WanderMale>();

        tempmale.GetComponent<Animation>().Stop("walk");
        tempmale.GetComponent<Animation>().CrossFade("run");
        wander.speed = 0.9f;
        yield return new WaitForSeconds(20);
        wander.speed = 0.4f;
        tempmale.GetComponent<Animation>().CrossFade("walk");
        tempmale.GetComponent<Animation>().Stop("run");



    }




    /// <summary>
    /// After 5 seconds hides the canvas of every active male, not only the one hit. Each needs the
    /// same canvas child as in Start.
    /// </summary>
    IEnumerator disablemalecanvas(GameObject tempG) {
        yield return new WaitForSeconds(5);


        foreach (GameObject male in GameObject.FindGameObjectsWithTag("male")) {
            malecanvas = "/MaleCharacter/" + male.name + "/canvas";
            GameObject canvasObject = GameObject.Find(malecanvas);
            Canvas canvas = canvasObject.GetComponent<Canvas>();
            canvas.enabled = false;
        }

    }
    /// <summary>
    /// Girl version of disablemalecanvas: all girl canvases are hidden after 5 seconds.
    /// </summary>
    IEnumerator disablegirlcanvas(GameObject tempgirl) {
        yield return new WaitForSeconds(5);

        foreach (GameObject girl in GameObject.FindGameObjectsWithTag("girl")) {
            girlcanvas = "/GirlCharacter/" + girl.name + "/canvas";
            GameObject canvasObject = GameObject.Find(girlcanvas);
            Canvas canvas = canvasObject.GetComponent<Canvas>();
            canvas.enabled = false;
        }

    }
    /// <summary>
    /// Zombie version. A zombie destroyed 2 seconds after its death is no longer found by the tag
    /// search when this runs.
    /// </summary>
    IEnumerator disablezombiecanvas(GameObject tempZombie) {
        yield return new WaitForSeconds(5);

        foreach (GameObject zombie in GameObject.FindGameObjectsWithTag("zombie")) {
            zombiecanvas = "/ZombieCharacter/" + zombie.name + "/canvas";
            GameObject canvasObject = GameObject.Find(zombiecanvas);
            Canvas canvas = canvasObject.GetComponent<Canvas>();
            canvas.enabled = false;
        }

    }




}
