using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class timer : MonoBehaviour
{
    public int timer_tick;
    public Text time_left;
    // Start is called before the first frame update
    void Start()
    {
        time_left = GetComponent<Text>();
        StartCoroutine(clock());
        
    }

    public IEnumerator clock(){
        while (true){
            // The count goes up once per full second. It counts elapsed time, not time left, and
            // it never stops.
            yield return new WaitForSeconds(1f);
            timer_tick++;
        }
    }

    // Update is called once per frame
    void Update()
    {
        time_left.text = "Time: " + timer_tick.ToString();
    }
}
