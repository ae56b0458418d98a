/*
 * Drives one car on a three-lane road, either by player input or as AI traffic, and Update picks
 * the per-frame path from carType unless GameDate.gamePuash is set. Player cars ease curMoveSpeed
 * toward a target built from moveSpeed and GameDate multipliers. They steer from device tilt, or
 * A/D in the Windows editor, through Shift, which also banks the car. AI cars move at a fixed
 * speed, may pick one adjacent lane in AIToShift, and AIMove steers them there. Init resets state,
 * reads purchase status from PlayerPrefs and fetches CarEffects. Start caches the transform that
 * Move, Shift and canShift use.
 */
using UnityEngine;

/// <summary>
/// Chooses the Update path, and whether Init randomizes speed and whether Shift scales lateral
/// speed by current speed.
/// </summary>
public enum CarType
{
	Player,
	GeneralAI
}



public class Car : MonoBehaviour {

	[HideInInspector]
	public bool show = true;          
    [HideInInspector]
    public bool defulOpen;
    [HideInInspector]
    public float moveSpeed = 30.0f;        
    [HideInInspector]
    public float accel = 10.0f;            
    [HideInInspector]
    public float shiftSpeed = 20.0f;
    public bool isMotorcycle;
    public GameObject biker;
    [HideInInspector]
    public bool purchased = false;
    [HideInInspector]
    public int price = 0; 

    /// <summary>
    /// Upper bound for the N2O setter's clamp; UseN2O only turns boost on when the tank holds this
    /// much.
    /// </summary>
    [HideInInspector]
    public float maxN2O = 100.0f;
    float targetSpeed;                    
    /// <summary>
    /// Steering strength taken from tilt magnitude, or fixed by AI code; it scales both sideways
    /// speed and bank angle in Shift.
    /// </summary>
    float shiftAngle;                   
    AudionObject audionObj;
    public CarType carType;
    bool brakeing;
    bool useN2O;
    bool canMove = true;
    bool isInvincible = false;
    float curMoveSpeed;                    
    /// <summary>
    /// Lane the AI car is in, while curTrackNumber is the lane it is heading for; AIMove steers
    /// while they differ. Lanes 0, 1 and 2 sit at x = -4, 0 and 4.
    /// </summary>
    int trackNmuber = 1;
    int curTrackNumber = 1;
    [HideInInspector]
    public int shiftNumber;
    float curN2O;    
    Transform myTransform;
    /// <summary>
    /// Target yaw set by Shift; curAngles eases toward it each Move.
    /// </summary>
    float myAngles;
    float curAngles;
    /// <summary>
    /// Makes AIToShift decide only once between calls to Init.
    /// </summary>
    bool shifted = false;
    float time;

    CarEffects carEffects;

    public bool isBrakes {
        get { return brakeing; }
        set { brakeing = value; }
    }

    public bool isUseN2O {
        get { return useN2O; }
    }

    public bool invincible {
        get { return isInvincible; }
        set { isInvincible = value; }
    }

    public float getMoveSpeed {
        get { return curMoveSpeed; }
    }

    /// <summary>
    /// Clamps to [0, maxN2O]: with maxN2O 100, assigning 130 stores 100 and -5 stores 0.
    /// </summary>
    public float N2O {
        get { return curN2O; }
        set {
            if (value >= 0 && value <= maxN2O)     
            {
                curN2O = value;
            }
            if (value < 0)       
            {
                curN2O = 0;
            }
            if (value > maxN2O)      
            {
                curN2O = maxN2O;
            }
        }
    }

    public float getMaxN2O {
        get {
            return maxN2O;
        }
    }

        
    public void Init ()
    {
        shifted = false;
        canMove = true;
        isBrakes = false;
        shiftNumber = 0;
        
        // The rider model is shown only in the scene named "Game".
        if (isMotorcycle && biker != null)
        {
            if (Application.loadedLevelName == "Game")
            {
                biker.SetActive(true);
            }
            else
            {
                biker.SetActive(false);
            }
        }

        // Same key ToBuy writes, so a purchase survives restarts.
        if (PlayerPrefs.GetString("BuyCar" + this.gameObject.name)== "Buy")
        {
            purchased = true;
        }

        switch (carType)
        {
            case CarType.Player:
                // CarEffects is looked up on the first Init only and reused afterwards.
                if (carEffects == null)
                    carEffects = GetComponent <CarEffects>();
                carEffects.Init();
                break;
            case CarType.GeneralAI:
                // The int overload excludes 25, so each AI car gets a whole-number speed from 5 to
                // 24.
                moveSpeed = Random.Range(5, 25);
                if (carEffects == null)
                    carEffects = GetComponent<CarEffects>();
                carEffects.Init();
                break;
        }
    }

    public void ToBuy()
    {
        // Persists the purchase under the key Init checks, then deducts the price and saves player
        // data.
        PlayerPrefs.SetString("BuyCar" + this.gameObject.name, "Buy");
        purchased = true;
        PlayerDate.playerGold -= price;
        PlayerDate.Save();
    }

        
    public void SetTrackNumber (int no) {
        trackNmuber = no;
        curTrackNumber = no;
    }
    

	void Start () {
        myTransform = transform;
	}
	
	void Update () {

        if (!GameDate.gamePuash)
        {
            switch (carType)
            {
                case CarType.Player:
                    // Keeps the player's Rigidbody awake every frame even though movement is done
                    // with Translate, not physics.
                    GetComponent<Rigidbody>().WakeUp();
                    if (GameDate.gameStatus == GameStatus.Gaming)
                    {
                        Move();
                    }
                    break;
                case CarType.GeneralAI:
                    AIMove();
                    break;
            }
        }
	}

    
    /// <summary>
    /// With moveSpeed 30, speedMultiple 1 and throttle held (throttleSpeed 2) the target is 60;
    /// speed climbs 10 per second at accel 10, and braking removes 40 per second and stops at 0.
    /// </summary>
    public void Move () {
          if (isBrakes == false)
        {
            targetSpeed = moveSpeed * GameDate.speedMultiple * GameDate.throttleSpeed;
        }
        else {
            targetSpeed = 0;
        }

        if (curMoveSpeed < targetSpeed)    
        {
            curMoveSpeed += Time.deltaTime * accel;
        }
        else {
            if (isBrakes == false)    
                curMoveSpeed -= Time.deltaTime * accel;
            else    
            {
                curMoveSpeed -= Time.deltaTime * accel * 4;
                if (curMoveSpeed <= 0)
                {
                    curMoveSpeed = 0;
                }
            }
        }
        // CeilToInt counts at least 1 distance unit for any frame with positive speed: 30 × 0.016
        // = 0.48 adds 1.
        GameDate.gameDistance += Mathf.CeilToInt(curMoveSpeed * Time.deltaTime);
        myTransform.Translate(0, 0, curMoveSpeed * Time.deltaTime, Space.World);
         
        // Exponential smoothing at rate 10 per second, so the bank follows steering without
        // snapping.
        curAngles += (myAngles - curAngles) * Time.deltaTime * 10;
        myTransform.localEulerAngles = new Vector3(0, curAngles, 0);
        
        Vector3 accelDir = Input.acceleration;
        if (Application.platform == RuntimePlatform.WindowsEditor) {
            if (Input.GetKey(KeyCode.A)) {
                accelDir = new Vector3(-1.0f,0, 0);
            }
            else if (Input.GetKey(KeyCode.D)) {
                accelDir = new Vector3(1.0f, 0, 0);
            }
            else {
                accelDir = new Vector3(0, 0, 0);
            }
        }
        shiftAngle = Mathf.Abs(accelDir.x);

        if (accelDir.x < 0)    
        {
            Shift(true);
            // Tilt past 0.4 plays the shift sound, and the latest handle is kept so a return to
            // neutral can stop it.
            if (accelDir.x < -0.4f)
            {
                audionObj = AudionManger.inter.Play("Shift", false, true);
            }
        }
        else if (accelDir.x > 0)  
        {
            Shift(false);
            if (accelDir.x > 0.4f)
            {
                audionObj = AudionManger.inter.Play("Shift", false, true);
            }
        }
        else
        {
            // Exactly zero tilt recentres the car and stops any held shift sound.
            shiftNumber = 0;
            myAngles = 0;
            if (audionObj != null) {
                Debug.Log("Stop Sifht Sound");
                audionObj.Stop();
                audionObj = null;
            }
        }
    }
    

    /// <summary>
    /// Braking always empties N2O and switches boost off, whatever doIt is.
    /// </summary>
    public void Brakes (bool doIt)
    {
        if (doIt)
            AudionManger.inter.Play("Brakes", false, true);
        isBrakes = doIt;
        N2O = 0;
        UseN2O(false);
    }

    /// <summary>
    /// Move multiplies this value into targetSpeed, so holding throttle doubles the target.
    /// </summary>
    public void Throttle (bool doIt) {
        if (doIt)
        {
            GameDate.throttleSpeed = 2;
        }
        else {
            GameDate.throttleSpeed = 1;
        }
    }

    /// <summary>
    /// Switching boost on is ignored unless the tank is full; switching off always succeeds.
    /// </summary>
    public void UseN2O(bool use) {
        if (use && N2O < maxN2O) {
            return;
        }
        if (use) {
            AudionManger.inter.Play("UseN2O");
        }
        useN2O = use;
    }

    void OnTriggerEnter (Collider other)
    {
        // Branches on the other collider's tag; "Player" halts this car whatever its type.
        switch (other.tag)
        {
            case "Enemy":   
                if (carType == CarType.Player)
                {
                    if (invincible == true)
                    {
                        // While invincible, the enemy is made a physical body and knocked away
                        // instead of ending the game.
                        other.GetComponent<Rigidbody>().useGravity = true;
                        other.isTrigger = false;
                        GameDate.hitCarNumber++;
                        AudionManger.inter.Play("car_crash");
                        Vector3 dir = other.transform.position - myTransform.position;
                        // Sideways offset stays sideways and forward offset becomes lift: an enemy
                        // 2 right and 3 ahead is pushed with (2, 6, 1) × 100 at the midpoint
                        // between the cars.
                        Vector3 forceDir = new Vector3(dir.x, dir.z * 2, 1.0f);
                        other.GetComponent<Rigidbody>().AddForceAtPosition(forceDir * 100, myTransform.position + dir  * 0.5f);
                    }
                    else if (GameDate.gameStatus == GameStatus.Gaming)
                    {
                        // Without invincibility, a hit during play ends the game, shakes the
                        // camera and empties N2O.
                        GameManger.GameOver();
                        AudionManger.inter.Play("CarHit");
                        GameCamera.mainCamera.GetComponent<Animation>().Play();
                        UseN2O(false);
                        N2O = 0;
                            
                    }
                }
                else
                {
                    // AI cars hit by an enemy only stop once the game is already over.
                    if (GameDate.gameStatus == GameStatus.GameOver)
                    {
                        canMove = false;
                    }
                }

                break;
            case "Player":  
                canMove = false;

                break;

            case "Props": 
                if (carType == CarType.Player)
                {
                    other.GetComponent<Props>().Initiate();
                }
                break;

            case "MainCamera":  
                GameCamera.mainCamera.GetComponent<Animation>().Play();
                break;
        }
    }

    /// <summary>
    /// Sets the flag checked in the Enemy branch and records the start time.
    /// </summary>
    public void Invincible()
    {
        isInvincible = true;
        time = Time.time;
    }

    void AIMove () {

        if (canMove)
        {
            Vector3 pos = GameManger.getCurCar.transform.position;
            // After game over, an AI car more than 5 units behind the player and within 3 units
            // sideways swerves at strength 0.5: right from lanes 0 and 1, left from lane 2.
            if (pos.z - myTransform.position.z > 5 && GameDate.gameStatus == GameStatus.GameOver) {
                Vector3 aiPos = myTransform.position;
                if (Mathf.Abs(aiPos.x - GameManger.getCurCar.transform.position.x) < 3) {
                    if (trackNmuber == 0) {
                        Shift(false);
                    }
                    if (trackNmuber == 1)
                    {
                        Shift(false);
                    }
                    if (trackNmuber == 2) {
                        Shift(true);
                    }
                    shiftAngle = 0.5f;
                    Debug.Log("AIShift!");
                }
            }
            
            // While LoadScene.InCarDir(this, 20) is true the car crawls at 5 units per second
            // instead of moveSpeed.
            if (LoadScene.InCarDir(this, 20))
            {
                myTransform.Translate(0, 0, 5 * Time.deltaTime, Space.World);
            }
            else
            {
                myTransform.Translate(0, 0, moveSpeed * Time.deltaTime, Space.World);
            }
            // Positive z means this car is ahead of the player's car.
            float z = myTransform.position.z - GameManger.getCurCar.transform.position.z;
            // Within 80 units ahead the lane decision is made, once, by AIToShift.
            if (z < 80)
            {
                AIToShift();
            }


            // Lane steering runs only below 40 or from 80 on, so a lane chosen between 40 and 80
            // is not steered toward until the gap drops below 40.
            if (z < 40 || z >= 80)
            {
                float laneX = curTrackNumber * 4 - 4;
                if (curTrackNumber != trackNmuber)
                {
                    // A lower target lane lies at smaller x, so the car moves left. Going from
                    // lane 2 (x 4) to lane 1, laneX is 0 and the car slides at shiftSpeed × 0.15
                    // per second until x passes below 0.
                    if (curTrackNumber < trackNmuber)
                    {
                        shiftAngle = 0.15f;
                        Shift(true);
                        if (myTransform.position.x < laneX)
                        {
                            trackNmuber = curTrackNumber;
                            shiftAngle = 0;
                            shiftNumber = 0;
                        }
                    }
                    else
                    {
                        shiftAngle = 0.15f;
                        Shift(false);
                        if (myTransform.position.x > laneX)
                        {
                            trackNmuber = curTrackNumber;
                            shiftAngle = 0;
                            shiftNumber = 0;
                        }
                    }

                }
            }
        }
    }
    
    public void AIToShift () {
        // Skips when already decided, when within 3 units of the player's x, or when
        // GameSetting.aiShiftOff is set; each path marks the decision as made.
        if (shifted || (!shifted && Mathf.Abs(myTransform.position.x - GameManger.getCurCar.transform.position.x) < 3) || GameSetting.aiShiftOff)
        {
            Debug.Log("AI Shift Off!");
            shifted = true;
            return;
        }
        else
        {
            shifted = true;
        }
        // The int overload excludes the upper bound, so roll is 0 or 1, giving a 50% chance of
        // changing lanes.
        int roll = Random.Range(0, 2);

        
        if (roll != 0)
        {
            return;
        }
        
        
        Debug.Log("AI Do Shift");
        // Moves the target lane one step toward the player's side, kept within lanes 0 to 2; equal
        // x changes nothing.
        if (myTransform.position.x < GameManger.getCurCar.transform.position.x)
        {
            if (curTrackNumber < 2)
            {
                curTrackNumber += 1;
                shiftNumber = 1;
            }
        }
        if (myTransform.position.x > GameManger.getCurCar.transform.position.x)
        {
            if (curTrackNumber > 0)
            {
                curTrackNumber -= 1;
                shiftNumber = -1;
            }
        }

    }


    void Shift (bool left) {
        // For the player, lateral speed scales with current speed capped at 1: at speed 15 of 30
        // the factor is 0.5, so shiftSpeed 20 gives 10 × shiftAngle units per second, and full
        // tilt banks 40 × 0.5 = 20 degrees.
        float multiple = curMoveSpeed / moveSpeed;
        if (multiple > 1)
        {
            multiple = 1;
        }
        float curShiftSpeed = shiftSpeed * multiple;
        if (carType != CarType.Player)
        {
            curShiftSpeed = shiftSpeed;
        }
        if (left) {
            if (canShift)
            {
                // Translate without a Space argument moves along the car's own x axis, which
                // includes its current yaw.
                myTransform.Translate(-curShiftSpeed * shiftAngle * Time.deltaTime, 0, 0);
                myAngles = -40 * shiftAngle * multiple;
            }
            else {
                myAngles = 0;
            }
        }
        else {
            if (canShift)
            {
                myTransform.Translate(curShiftSpeed * shiftAngle * Time.deltaTime, 0, 0);
                myAngles = 40 * shiftAngle * multiple;
            }
            else
            {
                myAngles = 0;
            }
        }
    }
    
    /// <summary>
    /// Getter with a side effect: outside ±GameSetting.maxShiftDir it snaps x back to the edge and
    /// returns false. The next call finds x exactly on the bound, inside range, so steering
    /// resumes.
    /// </summary>
    bool canShift {
        get {
            if (myTransform.position.x >= -GameSetting.maxShiftDir && myTransform.position.x <= GameSetting.maxShiftDir)
            {
                return true;
            }
            else
            {
                
                if (myTransform.position.x < -GameSetting.maxShiftDir)
                {
                    myTransform.position = new Vector3(-GameSetting.maxShiftDir, myTransform.position.y, myTransform.position.z);
                }
                
                if (myTransform.position.x > GameSetting.maxShiftDir)
                {
                    myTransform.position = new Vector3(GameSetting.maxShiftDir, myTransform.position.y, myTransform.position.z);
                }
                return false;
            }
        }
    }


}
