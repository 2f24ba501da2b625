/*
 * Shows one child of this object at a time: children present at Awake are collected once, and
 * later ones are never hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class Table : MonoBehaviour {

    private Transform tra;

    private List<GameObject> listaTabli = new List<GameObject>();

    // Use this for initialization
    void Awake()
    {
        tra = transform;

        for (int indeks = 0; indeks < tra.childCount; indeks++)
        {
            listaTabli.Add(tra.GetChild(indeks).gameObject);
        }
    }

    public void UkljuciSamoTablu(GameObject tablaUklj)
    {
        foreach (GameObject tabla in listaTabli)
        {
            tabla.SetActive(false);
        }
        // Activated last, so it stays on even though the loop hid it.
        tablaUklj.SetActive(true);
    }
}
