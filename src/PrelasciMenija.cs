/*
 * Switches the menu screens on and off and holds the static instance that Grad and Nivo call
 * through. Awake runs the AppodealDemo setup, then shows the start menu when
 * RezultatiPamcenje.IgranoNesto is false, or otherwise the country menu with the board. Opening a
 * city hides the country menu and board, shows a single board on the table, and keeps that city's
 * locked message in step with the level menu.
 */
using UnityEngine;

public class PrelasciMenija : MonoBehaviour
{
    public GameObject meniPomoc;
    public GameObject meniPocetni;
    public GameObject meniIzborDrzave;
    public GameObject meniIzborNivoa;
    public GameObject table;
    public GameObject ploca;
    Table tableSkript;

    public static PrelasciMenija prelasciMenijaSkript;

    void Awake()
    {
        // Needs an AppodealDemo component on this object.
        this.GetComponent<AppodealDemo>().Inicijalizuj();
        prelasciMenijaSkript = this;
        tableSkript = table.GetComponent<Table>();
        meniPocetni.SetActive(!RezultatiPamcenje.IgranoNesto());
        meniIzborDrzave.SetActive(RezultatiPamcenje.IgranoNesto());
        ploca.SetActive(RezultatiPamcenje.IgranoNesto());
        meniIzborNivoa.SetActive(false);
        table.SetActive(false);
    }

    public void MeniPomoc(bool uklj)
    {
        meniPomoc.SetActive(uklj);
    }

    public void MeniPocetni(bool uklj)
    {
        meniPocetni.SetActive(uklj);
    }

    public void MeniIzborDrzave(bool uklj)
    {
        meniIzborDrzave.SetActive(uklj);
        ploca.SetActive(uklj);
    }

    public void MeniIzborNivoa(bool uklj)
    {
        meniIzborNivoa.SetActive(uklj);
        table.SetActive(uklj);
        // The remembered locked message, when one is set, is shown and hidden together with the
        // level menu.
        if (gradZakljucanPorukaTrenutna) gradZakljucanPorukaTrenutna.SetActive(uklj);
    }

    GameObject gradZakljucanPorukaTrenutna;

    public void MeniIzborNivoaUkljuciGrad(GameObject tablaUklj, GameObject gradZakljucanPoruka)
    {
        gradZakljucanPorukaTrenutna = gradZakljucanPoruka;
        MeniIzborNivoa(true);
        tableSkript.UkljuciSamoTablu(tablaUklj);
        meniIzborDrzave.SetActive(false);
        ploca.SetActive(false);
    }

    public void PrikazNivoaNaPocetku(GameObject tablaUklj)
    {
        MeniIzborNivoaUkljuciGrad(tablaUklj, null);
        ploca.SetActive(false);
        meniPocetni.SetActive(false);
    }
}
