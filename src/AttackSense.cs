/*
 * Provides hit-stop and camera shake through one scene-wide instance, found lazily on first
 * access. HitPause and CameraShake each start a coroutine on this component.
 */
using System.Collections;
using UnityEngine;

public class AttackSense : MonoBehaviour
{
    private static AttackSense instance;

    public static AttackSense Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<AttackSense>();
            }
            return instance;
        }
    }

    public void HitPause(int duration)
    {
        //停止时间流动
        StartCoroutine(Pause(duration));
    }
    IEnumerator Pause(int duration)
    {
        // Duration is counted in 60 fps frames, so 6 becomes 0.1 seconds.
        float pauseTime = duration / 60f;
        Time.timeScale = 0f;
        // A realtime wait is needed because a scaled wait would never finish while timeScale is 0.
        yield return new WaitForSecondsRealtime(pauseTime);
        Time.timeScale = 1f;
    }

    //摄像机震动，震动时间和幅度可调
    bool isShake;
    public void CameraShake(float duration, float strength)
    {
        if (!isShake)
            StartCoroutine(Shake(duration, strength));//一次只能震一次
    }

    IEnumerator Shake(float duration, float strength)
    {
        isShake = true;
        Transform camera = Camera.main.transform;
        Vector3 stratPosition = camera.position;//留下旧坐标以防震晕
        while(duration > 0)
        {
            camera.position = Random.insideUnitSphere * strength + stratPosition;
            // Scaled deltaTime stays 0 during a hit pause, so the shake countdown also waits until
            // the pause ends.
            duration -= Time.deltaTime;
            yield return null;
        }
        camera.position = stratPosition;
        isShake=false;
    }
}
