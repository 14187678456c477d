/*
 * Tracks the ship's repair level in a meter and swaps damaged and repaired parts to match it. When
 * a damage area hits the ship, it lowers the level, shakes the camera, plays sounds and retires
 * the hazard. All changes go through AddRepairValue, which refreshes the parts before notifying
 * listeners.
 */
using UnityEngine;

public class ShipRepair : MonoBehaviour
{
    [HideInInspector] public Meter
        repairMeter;
    [SerializeField] float
        maxRepairValue = 100.0f,
        startRepairValue = 50.0f;

    [SerializeField]
    GameObject[]
        objectsToHideForRepair = new GameObject[] { },
        objectsToShowForRepair = new GameObject[] { };

    CameraController cameraController;
    SoundEffects soundEffects;

    public event System.Action<ShipRepair> OnShipRepairChanged;

    void Awake()
    {
        // Built in Awake so the meter exists before other components read it in their Start.
        this.repairMeter = new Meter(this.maxRepairValue, this.startRepairValue);
        this.RefreshRepairedObjects();
    }

    void Start()
    {
        cameraController = Object.FindObjectOfType<CameraController>();
        soundEffects = Object.FindObjectOfType<SoundEffects>();
    }

    public void AddRepairValue(float _delta)
    {
        this.repairMeter.Add(_delta);
        this.RefreshRepairedObjects();

        this.OnShipRepairChanged?.Invoke(this);
    }

    void RefreshRepairedObjects()
    {
        float value = this.repairMeter.GetPercentage();
        for (int i = 0; i < this.objectsToHideForRepair.Length; i++)
        {
            // Part i stays broken while (i+1)/n exceeds the repair fraction; with four parts at
            // 0.5, parts 0 and 1 show repaired and 2 and 3 stay broken. The show array needs at
            // least as many entries as the hide array.
            bool show = (((float)i + 1) / this.objectsToHideForRepair.Length) > value;
            this.objectsToHideForRepair[i].SetActive(show);
            this.objectsToShowForRepair[i].SetActive(!show);
        }
    }

    void OnTriggerEnter(Collider _collider)
    {        
        DamageArea damageArea = _collider.GetComponent<DamageArea>();
        if (damageArea != null)
        {
            this.AddRepairValue(-damageArea.damage);
            // Shake scales with damage, so 20 damage gives 1.0.
            if (cameraController != null) cameraController.AddScreenshake(damageArea.damage * 0.05f);

            soundEffects.PlaySound(SoundEffects.ClipType.SHIP_HIT, transform.position);
            soundEffects.PlaySound(SoundEffects.ClipType.ASTEROID_EXPLODE, transform.position);

            // Destroy the DamageArea
            foreach (ParticleSystem particleSystem in damageArea.gameObject.GetComponentsInChildren<ParticleSystem>())
                particleSystem.Play();

            foreach (MeshRenderer meshRenderer in damageArea.gameObject.GetComponentsInChildren<MeshRenderer>())
                meshRenderer.enabled = false;

            // Disabling colliders stops the same hazard hitting again; the two-second delay leaves
            // its particles time to play.
            foreach(Collider collider in damageArea.gameObject.GetComponentsInChildren<Collider>())
                collider.enabled = false;

            Object.Destroy(damageArea.gameObject, 2);
        }
    }
}
