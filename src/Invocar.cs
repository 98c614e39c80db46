using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Invocar : MonoBehaviour
{

    // estamos dentro para controlar cuando estamos dentro del collider
    public bool estamosDentro;
    private GameObject GameController;
    private GameObject Player;

    public int plumas;
    public int totems;
    public int reliquias;

    public bool StopMovement;

    //pasos coumo medidor, va de 0 a 3, cuando llega a 3 aparece la lluvia
    public int pasos;

    /// <summary>
    /// Seconds the player stays frozen after each summon.
    /// </summary>
    private float time = 2f;

    public GameObject lluvia;

    public AudioClip summonAudio;
    public AudioClip cloud;
    public AudioClip storm;
    public AudioClip rain;

    public GameObject PantallaFinal;

    //OnTriggerEnter2D es una función que se activa cuando entramos en el collider del objeto que la tiene
    private void OnTriggerEnter2D(Collider2D collider)
    {

        //comprobamos si  el objeto que ha entrado en el trigger es el jugador
        if (collider.tag == "Player")
        {

            estamosDentro = true;

        }

    }

    //OnTriggerExit2D es una función que se activa cuando salimos en el collider del objeto que la tiene
    private void OnTriggerExit2D(Collider2D collider)
    {
        //comprobamos si  el objeto que ha salido del trigger es el jugador
        if (collider.tag == "Player")
        {
            estamosDentro = false;
        }

    }

    //OnMouseDown es una función que se activa cuando hacemos click con el ratón en el objeto que la tiene
    private void OnMouseDown()
    {

        //comprobamos si estamos dentro del collider
        if (estamosDentro && StopMovement == false)
        {
            // Both objects are looked up by tag on every accepted click, so the counts are the
            // ones at click time.
            GameController = GameObject.FindWithTag("GameController");
            Player = GameObject.FindWithTag("Player");

            plumas = GameController.GetComponent<GameController>().plumas;
            totems = GameController.GetComponent<GameController>().totems;
            reliquias = GameController.GetComponent<GameController>().reliquias;

            // Items are only read from the GameController, never spent, and each step asks for
            // more of each: at least 1 for clouds, 2 for the storm and 4 for rain.
            if (plumas > 0 && totems > 0 && reliquias > 0 && pasos == 0)
            {
                pasos = 1;
                StartCoroutine(Stop(time, Player));
                Player.GetComponent<Animator>().SetTrigger("Summon");
                AudioSource.PlayClipAtPoint(summonAudio, transform.position, 1.0f);
                AudioSource.PlayClipAtPoint(cloud, transform.position, 1.0f);

            }
            else
        if (pasos == 0 && (plumas < 1 || totems < 1 || reliquias < 1)) Debug.Log("Necesitas 1 objeto de cada tipo para invocar a las nubes.");

            else
            if (plumas > 1 && totems > 1 && reliquias > 1 && pasos == 1)
            {
                pasos = 2;
                StartCoroutine(Stop(time, Player));
                Player.GetComponent<Animator>().SetTrigger("Summon");
                AudioSource.PlayClipAtPoint(summonAudio, transform.position, 1.0f);
                AudioSource.PlayClipAtPoint(storm, transform.position, 1.0f);
            }
            else
        if (pasos == 1 && (plumas < 2 || totems < 2 || reliquias < 2)) Debug.Log("Estás en el paso 2, necesitas 2 objetos de cada tipo");

            else
            if (plumas > 3 && totems > 3 && reliquias > 3 && pasos == 2)
            {
                // No branch handles pasos 3, so once rain is summoned, later clicks do nothing.
                pasos = 3;
                StartCoroutine(Stop(time, Player));
                Player.GetComponent<Animator>().SetTrigger("Summon");
                Debug.Log("Ya has invocado al dios de la lluvia");
                lluvia.SetActive(true);
                AudioSource.PlayClipAtPoint(summonAudio, transform.position, 1.0f);
                AudioSource.PlayClipAtPoint(rain, transform.position, 1.0f);
                // The ending screen appears 5 seconds after the rain, when the 2-second freeze has
                // already ended.
                StartCoroutine(Final(5f, PantallaFinal));

            }
            else
            if (pasos == 2 && (plumas < 4 || totems < 4 || reliquias < 4)) Debug.Log("Estás en el paso 3, necesitas 4 objetos de cada tipo");
        }

    }
    /// <summary>
    /// Sets both flags, locking this spot and the player together, and releases both after s
    /// seconds.
    /// </summary>
    IEnumerator Stop(float s, GameObject player)
    {
        StopMovement = true;
        player.GetComponent<PlayerController>().StopMovement = true;
        yield return new WaitForSeconds(s);
        StopMovement = false;
        player.GetComponent<PlayerController>().StopMovement = false;
    }

      IEnumerator Final(float s, GameObject PantallaFinal)
    {
        yield return new WaitForSeconds(s);
        PantallaFinal.SetActive(true);
    }

}
