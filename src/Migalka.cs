/*
 * Shows or hides the sirena object from a press counter. button_migalka flips migalkaChangeCount
 * between 0 and 1, and Update applies it every frame: hidden at 0, shown at 1.
 */
using UnityEngine;

public class Migalka : MonoBehaviour
{

	
    public GameObject sirena;
    public int migalkaChangeCount = 0;
	public bool migalkachange = true;

    void Start()
    {
        sirena.SetActive(false);

        
    }



    void Update()
	{


        switch (migalkaChangeCount)
        {
            case 0:
                sirena.SetActive(false);
                break;
            case 1:
                sirena.SetActive(true);
                break;
            case 2:

                break;
        }

    }

    public void button_migalka()
    {
       


		
        migalkaChangeCount++;


        // The counter wraps at 2, so presses go 0, 1, 0, 1.
        if (migalkaChangeCount == 2)
        {
            migalkaChangeCount = 0;
        }


        rotator_reclam.reclam_on_easy = true;
    }

}
