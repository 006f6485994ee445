/*
 * Gathers the police cars under it and turns every child back on each time the container is
 * enabled, which restores cars hidden by PoliceCar.removeInRange.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoliceCarContainer : MonoBehaviour {

    internal List<Transform> policeCars = new List<Transform>();

    void Awake()
    {
        // Only direct children are scanned, not deeper descendants.
        foreach (Transform t in transform)
        {
            if (t.GetComponent<PoliceCar>() != null)
            {
                policeCars.Add(t);
            }
        }
    }

    void OnEnable()
    {
        foreach (Transform t in transform)
        {
            t.gameObject.SetActive(true);
        }
    }
}
