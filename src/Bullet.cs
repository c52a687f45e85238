/*
 * Moves this object left in its local space at 2 units per second and destroys it 2.5 seconds
 * after Start; trigger contacts are only logged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bullet : MonoBehaviour
{
    int count;
    public void Start()
    {
        StartCoroutine(DestroyBullet());
    }

    void Update()
    {
        transform.Translate(Vector2.left * 2f * Time.deltaTime);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
       
            print("collision ccccccccccccccccccccccc");
    }
    IEnumerator DestroyBullet()
    {
        yield return new WaitForSeconds(2.5f);
        Destroy(gameObject);
    }
}
