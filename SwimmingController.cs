/*
 * Tracks whether the player is inside water and, every physics step, updates the swim sound, the
 * jump button and the air bubbles to match. The trigger callbacks set inWater when a collider on
 * the "Water" layer is entered or left. FixedUpdate copies inWater into the slowed, swimming and
 * diving flags and passes it to ChangeSwimmingState. Start restores inWater from PlayerPrefs and
 * finds the water object if none is assigned, then caches a surface height and the controller
 * height.
 */
using UnityEngine;

public class SwimmingController : MonoBehaviour
{
    static SwimmingController _instance;

    public Transform playerTrf;
    public Transform waterTrf;
    /// <summary>
    /// Water surface height minus 0.2, set in Start; only the gizmo reads it.
    /// </summary>
    float _waterY;

    public bool inWater;
    public bool isSlowed;
    public bool isSwimming;
    public bool isDiving;

    public string waterObjectName = "Water";

    public float slowingDeepness = 0.5f;
    public float swimmingDeepness = 1f;
    public float divingDeepness = 2f;

    public AudioSource swim;

    public GameObject DiveButton;
    public GameObject JumpButton;
    public GameObject AttackButton;
    public GameObject InventoryButton;

    float height;

    public GameObject AirBubbles;

    /// <summary>
    /// Finds an existing component in the scene, or creates a new object carrying one, so callers
    /// always get a non-null instance.
    /// </summary>
    public static SwimmingController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SwimmingController>();

                if (_instance == null)
                {
                    GameObject swimGO = new GameObject("SwimmingController");
                    _instance = swimGO.AddComponent<SwimmingController>();
                }
            }
            return _instance;
        }
    }


    void Start()
    {
        if (playerTrf == null) playerTrf = transform;
        if (waterTrf == null)
        {
            GameObject waterGO = GameObject.Find(waterObjectName);
            if (waterGO != null) waterTrf = waterGO.transform;
        }

        if (DiveButton == null) Debug.LogError("Water->SwimmingStuff->DiveButton is not set");

        if (JumpButton == null) Debug.LogError("Water->SwimmingStuff->JumpButton is not set");

        if (AttackButton == null) Debug.LogError("Water->SwimmingStuff->AttackButton is not set");

        if (InventoryButton == null) Debug.LogError("Water->SwimmingStuff->InventoryButton is not set");

        // GetInt returns 0 when the key is missing, so a fresh save starts out of water; any
        // nonzero value means in water.
        if (PlayerPrefs.GetInt("inWater") == 0)
        {
            inWater = false;
        }
        else
        {
            inWater = true;
        }

        isSlowed = inWater;
        isSwimming = inWater;
        isDiving = inWater;
        // Needs waterTrf to be set by now; for example, water at y = 5 gives a line at 4.8.
        _waterY = waterTrf.position.y - 0.2f;
        // Throws if the player has no CharacterController.
        height = playerTrf.GetComponent<CharacterController>().height;

    }


    void FixedUpdate()
    {
        // All three flags mirror inWater each step, overwriting any other value set between steps.
        isSwimming = inWater;
        isSlowed = inWater;
        isDiving = inWater;
        ChangeSwimmingState(inWater);
    }

    private void ChangeSlowedState(bool toState)
    {
        isSlowed = toState;
    }

    private void ChangeSwimmingState(bool toState)
    {
        // The clip keeps playing and only its volume changes: 0.8 in water and 0 outside.
        if (!swim.isPlaying)
        {
            swim.Play();
        }
        if (inWater)
        {
            swim.volume = 0.8f;
        }
        else
        {
            swim.volume = 0f;
        }
        // While swimming, jumping is hidden and the bubbles are shown.
        JumpButton.SetActive(!toState);
        isSwimming = toState;
        SpeedChange(toState);
        AirBubbles.SetActive(toState);
    }

    private void ChangeDivingState(bool toState)
    {
        swim.Stop();
        DiveButton.SetActive(!toState);
        isDiving = toState;
    }

    void OnTriggerEnter(Collider coll)
    {
        // Water is matched by layer, not by the waterObjectName string.
        if(coll.gameObject.layer == LayerMask.NameToLayer("Water"))
        {
            inWater = true;
        }
    }

    void OnTriggerExit(Collider coll)
    {
        if(coll.gameObject.layer == LayerMask.NameToLayer("Water"))
        {
            inWater = false;
            // The next FixedUpdate restarts the sound, at volume 0 because inWater is now false.
            swim.Stop();
        }
    }

    void SpeedChange(bool on)
    {
        if (on == true)
        {
            playerTrf.gameObject.GetComponentInChildren<Animator>().speed = 1;
        }
        else
        {
            playerTrf.gameObject.GetComponentInChildren<Animator>().speed = 1;
        }
    }

    /// <summary>
    /// Draws an editor line from the player straight to the cached water height.
    /// </summary>
    void OnDrawGizmos()
    {
        if (playerTrf != null)
        {
            Gizmos.color = Color.cyan;
            Vector3 tPos = playerTrf.position;
            Gizmos.DrawLine(tPos, new Vector3(tPos.x, _waterY, tPos.z));
        }
    }
}
