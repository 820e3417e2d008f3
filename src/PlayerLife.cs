/*
 * Tracks player health, plays hit and death sounds, and sends every change to UIManagerSecond's
 * life bar. At zero health, Die spawns two particle prefabs, opens the game over window and
 * destroys the player object. A static instance field set in Awake lets PlayerLifeBase call Die.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerLife : Singleton<PlayerLife>
{

    [SerializeField] float currentHealth = 50f;
    [SerializeField] private float maxHealth;
    public bool Kill { get; private set; }

    public float Health { get { return currentHealth; } set { currentHealth = value; } }
    public float MaxHealth { get { return maxHealth; } set { maxHealth = value; } }
    public bool CanBeHeal { get { return Health < maxHealth; } }
    public bool CanUpgradeMaxLife { get { return maxHealth < 100; } }
    [SerializeField] private GameObject deathChunckParticle, deathBloodParticle;
    [SerializeField] private AudioClip hitClip;
    [SerializeField] private AudioClip deathClip;

    BoxCollider2D collider2D;

    public static System.Action EventPlayerKill;


    private void Awake()
    {
        collider2D = GetComponent<BoxCollider2D>();
        // Only the first PlayerLife fills the static field; any later one logs a warning and
        // leaves it unchanged.
        if (instance != null)
        {
            Debug.LogWarning("No player");
            return;
        }
        instance = this;
    }

    private void Start()
    {
        UpdateLifeBar(Health, maxHealth);
    }

    private void Update()
    {
        // Each X press deals 10 damage through the normal damage path.
        if (Input.GetKeyDown(KeyCode.X))
        {
            TakeDamage(10);
        }
    }
    public static PlayerLife instance;
    public void TakeDamage(float damage)
    {
        // Zero or negative damage is ignored, and once health is 0 further hits do nothing, so Die
        // runs once.
        if (damage <= 0)
        {
            return;
        }

        if (Health > 0)
        {
            Health -= damage;
            Singleton<AudioManager>.Instance.PlaySong(hitClip, transform.position);
            UpdateLifeBar(Health, maxHealth);

            if (Health <= 0)
            {
                // Clamps below-zero results: 5 health hit for 10 becomes -5, then 0, before the
                // bar updates.
                Health = 0;
                UpdateLifeBar(Health, maxHealth);
                Die();
            }
        }
    }

    public void RestoreLife(float amount)
    {
        if (CanBeHeal)
        {
            // Healing is capped: 45 plus 20 with a maximum of 50 gives 50.
            Health += amount;
            if (Health > maxHealth)
            {
                Health = maxHealth;
            }
            UpdateLifeBar(Health, maxHealth);
        }
    }

    public void UpgradeMaxLife(float amount)
    {
        if (CanUpgradeMaxLife)
        {
            // The limit is checked before adding, so 95 plus 10 gives 105; the bar refreshes
            // either way.
            this.maxHealth += amount;
        }
        UpdateLifeBar(Health, maxHealth);

    }

    public void RestorePlayer()
    {
        // Turns the collider back on, clears Kill and refills health to the maximum.
        collider2D.enabled = true;
        Kill = false;
        Health = maxHealth;
        UpdateLifeBar(Health, maxHealth);
    }

    public void Die()
    {
        Instantiate(deathChunckParticle, transform.position, deathChunckParticle.transform.rotation);
        Instantiate(deathBloodParticle, transform.position, deathBloodParticle.transform.rotation);

        Singleton<AudioManager>.Instance.PlaySong(deathClip, transform.position);
        UIManagerSecond.Instance.OpenGameOverWindow();
        Destroy(gameObject);
    }
    IEnumerator LoadCreditScene()
    {
        yield return new WaitForSeconds(2f);
        UIManagerSecond.Instance.OpenCreditScene();
    }

    void UpdateLifeBar(float currentLife, float maxHealth)
    {
        UIManagerSecond.Instance.UpdatePlayerLife(currentLife, maxHealth);
    }
}
