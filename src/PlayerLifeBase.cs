/*
 * Holds a second health value and a separate currentHealthy pool; bringing either one to zero
 * calls Die on PlayerLife.instance. UpdateLifeBar and KillPlayer are empty virtual hooks, so
 * nothing updates a bar unless a subclass overrides them.
 */
using UnityEngine;

public class PlayerLifeBase : Singleton<PlayerLifeBase>
{
    public float currentHealth = 50f;
    public float currentHealthy = 50f;
    public float maxHealth;
    private bool isDead;
    private PlayerAnimation playerAnimation;

    public float Health { get { return currentHealth; } set { currentHealth = value; } }
    public float MaxHealth { get { return maxHealth; } set { maxHealth = value; } }
    public bool CanBeHealth { get { return Health < maxHealth; } }

    protected virtual void Start()
    {
        Health = currentHealth;
        playerAnimation = GetComponent<PlayerAnimation>();
    }

    private void Update()
    {

    }

    //====================== ARMOR ============================
    public void TakeDamageHealthy(float amount)
    {
        // Once currentHealthy reaches zero or below, this check stops further hits, so Die is
        // requested only once from this path.
        if (currentHealthy > 0)
        {
            currentHealthy -= amount;
            UpdateLifeBar(currentHealthy, maxHealth);

            // The bar shows currentHealthy against maxHealth, the same maximum used for Health.
            if (currentHealthy <= 0)
            {
                PlayerLife.instance.Die();
            }
        }

    }


    //==================== TAKE DAMAGE IN BASE ===========================
    public void TakeDamage(float damage)
    {
        if (damage <= 0)
        {
            return;
        }

        if (Health > 0)
        {
            Health -= damage;
            Singleton<AudioManager>.Instance.PlaySong(hitClip, transform.position);
            UpdateLifeBar(Health, maxHealth);

            // isDead is set after Die so this branch cannot request Die again.
            if (Health <= 0 && !isDead)
            {
                Health = 0;
                UpdateLifeBar(Health, maxHealth);
                PlayerLife.instance.Die();
                isDead = true;
            }
        }
    }

    [SerializeField] private AudioClip hitClip;

    private void UpdateAnimation()
    {

    }


    protected virtual void UpdateLifeBar(float currentLife, float maxHealth)
    {
        
    }

    protected virtual void KillPlayer()
    {

    }
}
