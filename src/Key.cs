/*
 * A key that starts following a target once the player touches it, and registers itself on the
 * player controller so doors can redirect it.
 */
using UnityEngine;

public class Key : Singleton<Key>
{
    private bool isFollowPlayer = false;
    [SerializeField] private float speed;
    private Transform keyPosition;
    public Transform KeyPosition { 
        get 
        {
            return keyPosition; 
        }
        set 
        {
            keyPosition = value; 
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // The first follow target is the object tagged "KeyPosition". A Door can later replace it
        // through KeyPosition.
        keyPosition = GameObject.FindGameObjectWithTag("KeyPosition").transform;
    }

    // Update is called once per frame
    void Update()
    {
        FollowPlayer();
    }

    private void FollowPlayer() {
        if (isFollowPlayer && keyPosition != null) {
            // Each frame the key moves a fraction speed*deltaTime of the remaining distance. With
            // speed 5 and a 0.02 s frame, that is 10% per frame, so it slows down as it gets
            // close.
            transform.position = Vector3.Lerp(transform.position, keyPosition.position, speed * Time.deltaTime);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.CompareTag("Player")) {
            isFollowPlayer = true;
            Singleton<PlayerControllerImprovement>.Instance.keyFollow = this;
        }
    }
}
