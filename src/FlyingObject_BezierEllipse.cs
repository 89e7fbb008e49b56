using System;
using System.Collections;
using UnityEngine;
using VELVEREN.Util;

// A shot's flight from the fire point to its destination along an arc that the wind pushes
// aside (the wind carries it for the whole flight, so it lands that far off), tested for a
// collision at every step.
public static class FlyingObject_BezierEllipse
{
    public const float SPEED = 60f;
    public const float ARC = 0.05f;

    public static float FlightTime(float distance, float minFlightTime, float maxFlightTime)
    {
        return Mathf.Clamp(distance / SPEED, minFlightTime, maxFlightTime);
    }

    public static IEnumerator RequestShoot(ShootData sdata, Vector3 wind, float minFlightTime, float maxFlightTime, Vector3 destPos, Vector3 deltaOffset, Action onDone,
        Func<ShootData, Vector3, Vector3, float, float, bool> checkCollision, Action<float, float, Vector3, float> onFlying)
    {
        Vector3 start = sdata.fireStartPos;
        float distance = Vector3.Distance(start, destPos);
        float flightTime = FlightTime(distance, minFlightTime, maxFlightTime);
        Vector3 drift = wind * flightTime;
        Bezier path = new Bezier(start, (start + destPos) * 0.5f + Vector3.up * distance * ARC + drift * 0.5f, destPos + drift);

        float time = 0f;
        float flown = 0f;
        Vector3 prev = start;
        while (time < flightTime)
        {
            yield return null;
            float dt = Time.deltaTime;
            time = Mathf.Min(time + dt, flightTime);
            Vector3 curr = path.GetPointAtTime(time / flightTime);
            flown += Vector3.Distance(prev, curr);
            if (onFlying != null)
            {
                onFlying(time, dt, curr, flown);
            }
            if (checkCollision != null && checkCollision(sdata, curr, prev, time, dt))
            {
                break;
            }
            prev = curr;
        }
        if (!sdata.pps.hited)
        {
            sdata.pps.result_nowind = prev;
        }
        if (onDone != null)
        {
            onDone();
        }
    }
}
