/*
 * Spawns a copy of the assigned prefab at this object's position and rotation every 1.2 seconds
 * while it lives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enmy : MonoBehaviour
{

    public GameObject buillet;

    void Start()
    {
        StartCoroutine(ShootBullet());
    }

    // Update is called once per frame
    void Update()
    {

    }
    void Shoot()
    {
        Instantiate(buillet, transform.position, transform.rotation);
    }

    IEnumerator ShootBullet()
    {
        while (true)
        {
            // Waiting before shooting delays the first shot by 1.2 seconds.
            yield return new WaitForSeconds(1.2f);
            Shoot();
        }
    }
}
