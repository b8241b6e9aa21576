/*
 * Drives a 2D rigidbody motorbike from touch buttons, an optional drag joystick and the space key,
 * and publishes itself in the static obj for other scripts. Start loads the controls camera, sets
 * the centre of mass, hands the transform to the follow camera and moves the rig to a save point.
 * Each FixedUpdate turns held buttons into throttle and lean values in [-1, 1], picks a rider
 * pose, then pushes the body only when the back wheel is on the ground. A crash calls
 * ConvertBodyTo3D and ConvertAnimToPhyChar, which freeze the 2D bodies, give control to a 3D body
 * and a ragdoll, set holded to 1 so input stops, and report a level failure 2 seconds later.
 */
using UnityEngine;

public class RBike : MonoBehaviour 
{
	/// <summary>
	/// Set in Start, so it is null until this bike has started; RCollisionTester reaches the bike
	/// through it.
	/// </summary>
	public static RBike obj;

    private Rigidbody2D body;
    public Rigidbody2D frontwheel;
    public Rigidbody2D backwheel;

    public Rigidbody2D charbody;

    public WheelJoint2D backwheeljoint;
    public WheelJoint2D frontwheeljoint;
    public GameObject FSuspension;
    public GameObject BWheelRod;
    public Transform COM;

    public Camera UICamera;

    public float _horizontal;
    private float _vertical;

    private Vector2 BikeDirection;

    private RaycastHit hit;

    private float angvel;

    public GameObject AnChar;
    public GameObject PhChar;

    public GameObject bike3d_col;

    float wheelradius;

    /// <summary>
    /// 0 while riding; ConvertAnimToPhyChar sets it to 1, after which FixedUpdate returns right
    /// after recording _dist.
    /// </summary>
    public int holded;

    /// <summary>
    /// Multiplier for the drive force; TaskCompleted sets it to 0 and AddExtraForce swaps in a
    /// temporary value.
    /// </summary>
    private int movingforce=1500;

    public bool IsMobile;

    /// <summary>
    /// Set by TaskCompleted; it stops lean and coast braking and switches FixedUpdate to the 0.89
    /// slowdown.
    /// </summary>
    private bool ended;

    public float _dist;
    public GameObject LeanJoyStick;

    /// <summary>
    /// onPress, initXpos and offset hold the joystick drag: where the press began and how far the
    /// lean has been pushed.
    /// </summary>
    private bool onPress;
    private float initXpos;
    private float xDeff;
    private float offset;

    /// <summary>
    /// Joystick x range in world units: the clamp keeps x between
    /// -7 and -5.
    /// </summary>
    private float minX=-7;
    private float maxX=-5;
    private Vector3 objPos= Vector3.zero;
    // The finger that pressed the joystick and where it is now.
    private int joyFinger;
    private float joyX;
    // A space press kept until the next physics step.
    private bool jumpPressed;
    // Use this for initialization
    void Start () 
	{
		// The controls prefab is loaded from Resources; its camera casts every touch against the
		// on-screen buttons in FixedUpdate.
		GameObject go = (GameObject) Instantiate(Resources.Load("UICamera(Controls)"));
		UICamera = go.GetComponent<Camera> ();
		LeanJoyStick = GameObject.Find ("LeanJoyStick");
		obj=this;
        this.body = this.GetComponent<Rigidbody2D>();


        // COM's local position is used directly as the body-space centre of mass, which matches
        // only when COM is a direct child of this object.
        this.body.centerOfMass = new Vector2(COM.localPosition.x, COM.localPosition.y);
        if (SmoothFollowCs.mee)
        {
            print("kk herer player attaching to smoothfollow");
            SmoothFollowCs.mee.player = this.transform;
        }


        PhChar.SetActive(false);
        wheelradius = frontwheel.transform.GetComponent<CircleCollider2D>().radius;
        holded = 0;

		// Vector3.one stands for no save point; any other value moves the parent, and so the whole
		// rig, to it.
		if (GameController.savepoint != Vector3.one) {
			transform.parent.position = GameController.savepoint;
		} 
		IsMobile = true;
        if (SoundManager.obj)
        {

          
            SoundManager.obj.stopBikeSound();
            SoundManager.obj.playBikeSound(1,0,true);
        }
    }

    /// <summary>
    /// With movingforce at 0 the drive AddForce adds nothing, while ended brings the bike to a stop
    /// in FixedUpdate.
    /// </summary>
    public void TaskCompleted()
    {
        movingforce = 0;
        ended = true;
    }

    /// <summary>
    /// Detaches the 3D collider and puts this body under it, then swaps the animated rider for the
    /// ragdoll; holded = 1 ends input handling.
    /// </summary>
    public void ConvertAnimToPhyChar()
    {
        bike3d_col.transform.parent = null;
        transform.parent = bike3d_col.transform;
        PhChar.transform.parent = null;
        PhChar.SetActive(true);
        AnChar.SetActive(false);
        holded = 1;
    }

    /// <summary>
    /// Both 2D bodies and the wheels go kinematic and still, the 3D body takes over, and
    /// NotifyLevelFail runs after 2 seconds; the crash sound is skipped once the level is
    /// completed.
    /// </summary>
    public void ConvertBodyTo3D()
    {

        GetComponent<Rigidbody2D>().isKinematic = true;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

        bike3d_col.GetComponent<Rigidbody>().isKinematic = false;
        frontwheel.isKinematic = backwheel.isKinematic = true;
        Invoke("NotifyLevelFail", 2);

		if (SoundManager.obj && !GameController.isLevelCompleted) 
		{
			SoundManager.obj.PlaySource2Clip(1, 0);
		}
    }


    void NotifyLevelFail()
    {
        GameController.NotifyLevelFail();
    }
    /// <summary>
    /// ConvertBodyTo3D runs first so the 3D body is already non-kinematic when it is pushed, and
    /// ConvertAnimToPhyChar activates the ragdoll before its Hips001 child is pushed.
    /// </summary>
    public void Exploid()
    {
        ConvertBodyTo3D();
        ConvertAnimToPhyChar();
        bike3d_col.GetComponent<Rigidbody>().AddForce(500, 2000f, 0);
        PhChar.transform.FindChild("Hips001").GetComponent<Rigidbody>().AddForce(-500, 6000, 0);

    }

    /// <summary>
    /// 1 from a jump until jumpcompleted runs 0.5 seconds later, which blocks a second jump in that
    /// time.
    /// </summary>
    int jump;
   

    void jumpcompleted()
    {
        jump = 0;
    }


    void Update()
    {
        // Key presses last one rendered frame, so one is kept until a physics step reads it.
        if (Input.GetKeyDown(KeyCode.Space))
            jumpPressed = true;
    }

    void FixedUpdate() 
	{
		// Recorded before the holded check, so it keeps updating after a crash.
		_dist = transform.position.x;

        if (holded == 1)
        {
            return;
        }
        if (Input.touchCount > 0)
        {
            // The joystick stays pressed only while the finger that pressed it is down.
            onPress = onPress && System.Array.Exists(Input.touches, t => t.fingerId == joyFinger);
            foreach (Touch touch in Input.touches)
            {
                if (touch.fingerId == joyFinger)
                    joyX = touch.position.x;
                // Each touch is raycast through the controls camera and the button is chosen by
                // the hit object's name; a held button moves its value by 0.1 per physics step, so
                // going from 0 to 1 takes 10 steps.
                Ray ray = UICamera.ScreenPointToRay(touch.position);
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.transform.gameObject.name == "ForwardInput")
                    {

                        _vertical += 0.1f;
                        if (_vertical > 1f) {
                            _vertical = 1f;
                        }
                    }

                    if (hit.transform.gameObject.name == "BackwardInput")
                    {

                        _vertical -= 0.1f;
                        if (_vertical < -1f) {

                            _vertical = -1f;
                        }
                    }

                    if (hit.transform.gameObject.name == "LeftLean")
                    {

						_horizontal -= 0.1f;
                        if (_horizontal < -1f) {

                            _horizontal = -1f;
                        }
                    }

                    if (hit.transform.gameObject.name == "RightLean")
                    {

						_horizontal += 0.1f;
                        if (_horizontal > 1f) {
                            _horizontal = 1f;
                        } 
                    }

                    // Pressing the joystick stores the starting x, from which JoyStickFunction
                    // measures the drag.
                    if (hit.transform.gameObject.name == "LeanJoyStick")
                    {
                       

                        if (_horizontal > 1f)
                        {
                            _horizontal = 1f;
                        }
                        onPress = true;
                        // Reads this touch, so another finger on the throttle does not move the lean.
                        joyFinger = touch.fingerId;
                        initXpos = joyX = touch.position.x;
                    }

                }
            }
          

          
        }
        else
        {

            // Throttle and lean reset only when no finger is down; while any touch stays on screen
            // they keep their last values.
            _vertical = 0;
            _horizontal = 0;
            onPress = false;



        }
        // Runs after the buttons, so when the joystick is activated its lean overwrites the one
        // the lean buttons set.
        JoyStickFunction();
        if (_horizontal > 0) {
			CharController.obj.LeanForward();
		}
		else if (_horizontal < 0) {
			CharController.obj.LeanBackWard();
		} else {
			// With no lean input, the pose follows the body's tilt; localEulerAngles.z lies in [0,
			// 360), so a tilt of -60 degrees reads as 300 and picks LeanBackWard, while 30 picks
			// RidePose and 100 falls through to LeanNormal.
			if(body.transform.localEulerAngles.z > 45 && body.transform.localEulerAngles.z < 90){
				CharController.obj.LeanForward();
			}
			else if(body.transform.localEulerAngles.z > 270 && body.transform.localEulerAngles.z < 315){
				CharController.obj.LeanBackWard();
			}
			else if(body.transform.localEulerAngles.z > 10 && body.transform.localEulerAngles.z < 45){
				CharController.obj.RidePose();
			}
			else if(body.transform.localEulerAngles.z <= 360 && body.transform.localEulerAngles.z > 355){
				CharController.obj.RidePose();
			}
			else{
				CharController.obj.LeanNormal();
			}
		}

		// Forward throttle with no lean plays clip 6 whenever source 2 is idle, and zero throttle
		// stops it.
		if (_vertical > 0 & _horizontal == 0)
		{
                CharController.obj.RidePose();

			if( SoundManager.obj && !SoundManager.obj.IsSource2Playing())
			{
				SoundManager.obj.PlaySource2Clip(6, 0);
			}
		}
		else if (_vertical == 0)
		{
			if(SoundManager.obj && SoundManager.obj.IsSource2Playing() )
			{
				SoundManager.obj.StopSource2();
			}
		}



        RaycastHit2D frontHit;
        RaycastHit2D backHit;

        // Each probe starts wheelradius + 0.01 below a wheel's centre along the bike's down axis
        // and reaches the same distance further, so a hit means ground close under that wheel.
        Vector2 fwheel = frontwheel.transform.position - transform.up * (wheelradius + 0.01f);
        Vector2 bwheel = backwheel.transform.position - transform.up * (wheelradius + 0.01f);

        frontHit = Physics2D.Raycast(fwheel, -transform.up, wheelradius + 0.01f);

        backHit = Physics2D.Raycast(bwheel, -transform.up, wheelradius + 0.01f);

        // Unit vector from the back wheel to the front wheel, so the drive force follows the
        // bike's slope.
        BikeDirection = frontwheel.position - backwheel.position;
        BikeDirection.Normalize();

        // Drive only while the back wheel touches ground: full throttle gives 1 × 1500 = 1500
        // along BikeDirection.
        if (backHit.collider != null)
        {
            body.AddForce(_vertical * BikeDirection * movingforce);
        }

        // A jump needs a pending space press, no jump in the last 0.5 seconds and a grounded back
        // wheel; the press is cleared every step whether or not it was used.
        if (jumpPressed && jump == 0 && backHit.collider!=null)
        {
			Debug.Log ("jumpstart");
            jump = 1;
            Invoke("jumpcompleted", 0.5f);
            body.AddForce(80000 * Vector2.up);
        }
        jumpPressed = false;

        // Lean sets spin directly in degrees per second: _horizontal 1 gives -100, a clockwise
        // spin; with no lean, physics keeps its own spin.
        angvel = -_horizontal * 100f;

        if (angvel != 0 && !ended)
            body.angularVelocity = angvel;

        // Coasting on the ground loses 2% of velocity per step.
        if (backHit.collider && _vertical == 0 && !ended)
            body.velocity = body.velocity * .98f;

        // In the air, throttle turns the back wheel instead of pushing the body.
        if (backHit.collider == null)
            backwheel.AddTorque(-100f * _vertical);

        FSuspension.transform.position = frontwheel.transform.position;

        
        // The rod is turned to point at the back wheel: an offset of (1, 1) gives atan2 = 45
        // degrees.
        Vector3 distance = backwheel.transform.position - BWheelRod.transform.position;

        Vector3 rodAngles = BWheelRod.transform.eulerAngles;
        float rot = Mathf.Atan2(distance.y, distance.x);
        rodAngles.z = (rot * Mathf.Rad2Deg);
        BWheelRod.transform.eulerAngles = rodAngles;

        // After the task ends, velocity shrinks by 11% per step and spin stops while the bike
        // moves right or is still.
        if (ended) {

            if (body.velocity.x >= 0) {
                body.velocity = body.velocity * 0.89f;
                body.angularVelocity = 0;
            }
		}
    }

    /// <summary>
    /// When the joystick is activated, half the drag in pixels becomes offset, clamped to ±1, and
    /// ten times that becomes the lean, clamped again, so a drag of 0.2 pixels or more gives full
    /// lean. On release the offset halves each step toward 0. The knob moves by offset each step,
    /// is kept inside [minX, maxX], and once released eases back toward x = -6.
    /// </summary>
    void JoyStickFunction()
    {
        if(JoyStickTest.joystickActivated)
        {
            if (onPress)
            {
                xDeff = joyX - initXpos;
                offset = xDeff * 0.5f;
              

            }
            else
            {
                offset = offset * 0.5f;

            }
            offset = Mathf.Clamp(offset, -1f, 1f);
            _horizontal = offset * 10;

            if (_horizontal < -1f)
            {

                _horizontal = -1f;
            }
            else if (_horizontal > 1f)
            {
                _horizontal = 1f;
            }
            LeanJoyStick.transform.position = new Vector3(offset + LeanJoyStick.transform.position.x, LeanJoyStick.transform.position.y, LeanJoyStick.transform.position.z);
            objPos=LeanJoyStick.transform.position;
            objPos.x= Mathf.Clamp(LeanJoyStick.transform.position.x, minX, maxX);
			LeanJoyStick.transform.position =objPos;
            if (!onPress)
            {
                if(LeanJoyStick.transform.position.x>=minX || LeanJoyStick.transform.position.x<=maxX)
                {
                    LeanJoyStick.transform.position = Vector3.Lerp(LeanJoyStick.transform.position, new Vector3(-6, LeanJoyStick.transform.position.y, LeanJoyStick.transform.position.z), 10 * Time.deltaTime);

                }
                
            }
        }

    }

    /// <summary>
    /// Each call schedules its own ResetForce, so an earlier call's reset can end a later boost.
    /// </summary>
    public void AddExtraForce(int totalforce,float delay)
    {
        movingforce = totalforce;
        Invoke("ResetForce",delay);
    }

    /// <summary>
    /// Back to the 1500 set at start, or to 0 once the level has ended.
    /// </summary>
    void ResetForce()
    {
        movingforce = ended ? 0 : 1500;
    }

    public SkinnedMeshRenderer anim_helmet;
    public SkinnedMeshRenderer ragdoll_helmet;

    public SkinnedMeshRenderer anim_jacket;
    public SkinnedMeshRenderer ragdoll_jacket;

    public SkinnedMeshRenderer anim_pant;
    public SkinnedMeshRenderer ragdoll_pant;

	/// <summary>
	/// Each texture goes on both the animated and the ragdoll renderer, so the rider looks the same
	/// after the swap; reading .material gives each renderer its own material instance.
	/// </summary>
	public void SetHelmetTexture(Texture txtr)
	{
			anim_helmet.material.mainTexture = txtr;
			ragdoll_helmet.material.mainTexture= txtr;
	}

	public void SetCharJacketTexture(Texture txtr)
	{
			anim_jacket.material.mainTexture = txtr;
			ragdoll_jacket.material.mainTexture= txtr;
	}
	
	public void SetCharPantTexture(Texture txtr)
	{
			anim_pant.material.mainTexture = txtr;
			ragdoll_pant.material.mainTexture= txtr;
	}
}
