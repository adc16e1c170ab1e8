/*
 * Declares two flags and an integer counter alongside empty Start and Update methods.
 */
using UnityEngine;

public class AircraftGunTimer
{
    bool bAircrGunWasInStep;
    private bool bRandWasInStep;
    int timeGoAircrGunInStep;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
