/*
 * Breaks an object apart when it starts, one child per frame. For each child it enables it, makes
 * its Rigidbody non-kinematic, resets it to 0.7 scale, tweens it with DOTween to a random 0.25 to
 * 0.5 scale over 2 seconds and pushes it away from the first child's position. It then destroys
 * the whole object 3.1 seconds after the last child.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestBoom : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DelayBreakEffect(this.transform));
    }

    IEnumerator DelayBreakEffect(Transform form)
    {
        int count = form.childCount;
        Vector3 center = new Vector3(0, 0, 0);
        Vector3 initScale = new Vector3(0.7f, 0.7f, 0.7f);
        for (int i = 0; i < count; i++)
        {
            Transform child = form.GetChild(i);
            if (i == 0)
            {
                center = child.position;
            }
            // Every child needs a Rigidbody.
            Rigidbody childRigidbody = child.GetComponent<Rigidbody>();
            childRigidbody.gameObject.SetActive(true);
            childRigidbody.isKinematic = false;
            childRigidbody.transform.localScale = initScale;
            childRigidbody.transform.DOScale(RandomScale(0.25f, 0.5f), 2);
            childRigidbody.AddExplosionForce(500, center, 50);
            yield return new WaitForEndOfFrame();
        }
        Destroy(form.gameObject, 3.1f);
    }

    Vector3 RandomScale(float min, float max)
    {
        return new Vector3(Random.Range(min, max), Random.Range(min, max), Random.Range(min, max));
    }
}
