/*
 * Moves this object to the mouse's world position every frame. A left click stops the following
 * and plays a DOTween dip down and back, and then following resumes. The activeInput flag ignores
 * clicks until that dip ends. Gripper reads followCursor and ScoreManager sets it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using DG.Tweening.Plugins.Options;

public class FollowCursor : MonoBehaviour
{
    Vector3 pos = new Vector3();
    public float offset = 0.5f;
    public float speed = 1;
    public bool followCursor;
    public float moveDuration = 1;
    Ease moveEase = Ease.Linear;
    Vector3 targetPosition;
    bool busyGripper;
    GameObject grabbedCube;
    bool activeInput;

    void Start()
    {
        followCursor = true;
        busyGripper = false;
        activeInput = true;
    }

    void Update()
    {
        if(Input.GetMouseButtonDown(0)) {
            if(activeInput) {
                activeInput = false;
                //DO GRAB/DROP
                followCursor = !followCursor;

                if(!followCursor) {
                    // The dip target is 0.2 units straight down, so at y 1.0 the object drops to
                    // 0.8 and returns.
                    targetPosition = transform.position - new Vector3(0, 0.2f, 0);
                    StartCoroutine(MoveWithBothWays());
                }
            }
        }

        pos = Input.mousePosition;
        // ScreenToWorldPoint reads z as the distance from the camera, so the object stays offset
        // units in front of it.
        pos.z = offset;

        if(followCursor) {
            transform.position = Camera.main.ScreenToWorldPoint(pos);
        }

    }

    private IEnumerator MoveWithBothWays()
    {
        Vector3 originalLocation = transform.position;
        transform.DOMove(targetPosition, moveDuration).SetEase(moveEase);
        yield return new WaitForSeconds(moveDuration);
        transform.DOMove(originalLocation, moveDuration).SetEase(moveEase);
        yield return new WaitForSeconds(moveDuration);
        followCursor = true;
        activeInput = true;
    }
}
