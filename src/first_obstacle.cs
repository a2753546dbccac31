/*
 * Makes a platform vanish once the player lands on it. The first contact fades the material's
 * alpha and, after 1.5 s, turns off the box collider. After another 1.5 s the collider comes back
 * and full opacity is restored. The fader flag blocks new runs until box_fade_in clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class first_obstacle : MonoBehaviour
{

    Material colour;
    bool fader;
    // Start is called before the first frame update
    void Start()
    {
        colour = GetComponent<Renderer>().material;
    }

    public IEnumerator box_hide(){
        if (fader == false){
            yield return new WaitForSeconds(1.5f);
            gameObject.GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(box_show());
        }

    }

    public IEnumerator box_show(){
        yield return new WaitForSeconds(1.5f);
        gameObject.GetComponent<BoxCollider>().enabled = true;
        StartCoroutine(box_fade_in());
    }

    public IEnumerator box_fade(){
        if (fader == false){
            // Alpha drops by 0.1 every 0.1 s, so the fade takes about one second and ends before
            // the collider is switched off at 1.5 s.
            for (float i = 1f; i > 0; i -= 0.1f){
                yield return new WaitForSeconds(0.1f);
                Color newColor = new Color(colour.color.r, colour.color.g, colour.color.b, i);
                colour.SetColor("_Color", newColor);
            }
        }

    }

    public IEnumerator box_fade_in(){
        Color newColor = new Color(colour.color.r, colour.color.g, colour.color.b, 1f);
        colour.SetColor("_Color", newColor);
        yield return new WaitForSeconds(0f);
        fader = false;
    }

    void OnCollisionEnter(Collision collision){
        if (collision.gameObject.name == "player"){
            StartCoroutine(box_hide());
            StartCoroutine(box_fade());
            // This is set after both coroutines start because each checks fader before its first
            // yield; setting it earlier would stop both.
            fader = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
