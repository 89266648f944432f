/*
 * Averages the frame rate over windows of updateInterval seconds and shows it as a colour-coded
 * label.
 */
using UnityEngine;

public class FPSCounter : MonoBehaviour {
    public float updateInterval = 0.5F;
    private float accum = 0;
    private int frames = 0;
    private float timeleft;
    private float fps;
 
    void Start() {
        timeleft = updateInterval;
    }
 
    void Update() {
        timeleft -= Time.deltaTime;
        // Each frame adds its own rate scaled by timeScale. At timeScale 1 and deltaTime 0.02 that
        // adds 50, and the window's mean becomes fps.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
 
        if (timeleft <= 0.0) {
            fps = (accum / frames);
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }

    void OnGUI() {
        Color c = Color.white;
        // A value of exactly 58 or exactly 30 matches none of the first three tests and is shown
        // in red.
        if(fps > 58){
            c = Color.green;
        }else if(fps < 58 && fps > 30){
            c = Color.yellow;
        }else if(fps < 30){
            c = Color.magenta;
        } else {
            c = Color.red;
        }

        GUI.backgroundColor = Color.black;
        GUI.contentColor = c;
        GUI.Button(new Rect(10,10,150,20), "FPS: " + fps);
    }
}
