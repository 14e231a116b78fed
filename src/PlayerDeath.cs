/*
 * Starts the death animation by setting the Animator's IsDead flag. The Animator on this object is
 * cached at Start.
 */
using UnityEngine;

public class PlayerDeath : MonoBehaviour
{

    Animator deathAnimator;
    void Start()
    {
        deathAnimator = GetComponent<Animator>();
    }

    void Update()
    {
        
    }

    public void StartDeathAnimation()
    {
        deathAnimator.SetBool("IsDead", true);
    }
}
