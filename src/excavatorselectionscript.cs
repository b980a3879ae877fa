/*
 * Runs the excavator choice screen, where exnumber 1 is a free yellow model and 2 a red one priced
 * at 5000. Every frame it writes exnumber minus 1 to the "choice" key that VehicleController
 * reads. Clicks are recognised by the name of the collider under the mouse. "left" and "right"
 * change the model, "buy" spends Cash and sets "redtruckstatus", and "select" loads the next scene
 * only for a free or bought model.
 */
using UnityEngine;


public class excavatorselectionscript : MonoBehaviour
{
	Ray ray;
	RaycastHit hit;
	 int exnumber;
	public TextMesh price;
	public TextMesh cash;
	public GameObject red;
	public GameObject yellow;
	public GameObject buy;
	public GameObject cashdialog;
	public GameObject Okbutton;
	public GameObject yelowbusbar;
	public GameObject whitebusbar;
	// Use this for initialization
	void Start ()
	{
		exnumber = 1;
        Debug.Log(PlayerPrefs.GetInt("Cash"));
        cash.text = PlayerPrefs.GetInt("Cash") + "$";

	}
	
	// Update is called once per frame
	void Update ()
	{
        // Escape loads the previous scene index.
        if(Input.GetKeyDown(KeyCode.Escape)){
            Application.LoadLevel(Application.loadedLevel - 1);
        }
		// Written every frame, so the model showing when the scene changes is the stored choice.
		PlayerPrefs.SetInt("choice",exnumber-1 );
			if(exnumber==1){
				buy.SetActive(false);


				buy.SetActive(false);

				yellow.SetActive(true);
				yelowbusbar.SetActive(true);
				whitebusbar.SetActive(false);
				red.SetActive(false);
				price.text="0$";
			}else if(exnumber==2){
				yellow.SetActive(false);
				yelowbusbar.SetActive(false);
			
				red.SetActive(true);
				whitebusbar.SetActive(true);
				price.text="5000$";
				// The buy button is shown for the red model while redtruckstatus is 0.
				if(PlayerPrefs.GetInt("redtruckstatus")==0){
					buy.SetActive(true);

				}
			}

		ray = Camera.main.ScreenPointToRay(Input.mousePosition);  
		if(Physics.Raycast(ray ,out hit)  && Input.GetMouseButtonDown(0)){
            Debug.Log(hit.collider.name);
			if(hit.collider.name== "left"){
            Debug.Log("left click");
				// "left" moves to the next model and "right" back to the previous one, with
				// exnumber kept between 1 and 2.
				if(exnumber<2)
					exnumber=exnumber+1;

			}
			if(hit.collider.name== "right"){
				cashdialog.SetActive(false);
				if(exnumber>1){
            Debug.Log("left click");
                exnumber = exnumber - 1;
				}
			}

            if (hit.collider.name == "select")
            {
                cashdialog.SetActive(false);
                if (exnumber > 1)
                {
                    if (exnumber == 2 && PlayerPrefs.GetInt("redtruckstatus") == 1)
                    {
                        Application.LoadLevel(Application.loadedLevel+1);
                    }

                }
                else
                {
                    Application.LoadLevel(Application.loadedLevel + 1);
                }
            }

			if(hit.collider.name== "okbutton"){
            Debug.Log("clickitok");
				cashdialog.SetActive(false);
			}
			
			if(hit.collider.name== "buy" && exnumber>1 ){
				if(exnumber==2 && PlayerPrefs.GetInt("redtruckstatus")==0){
					// With 6000 cash, buying leaves 1000 and unlocks the red model; with 4000, the
					// not-enough-cash dialog opens instead.
					if(PlayerPrefs.GetInt("Cash")>=5000){
						
						PlayerPrefs.SetInt("redtruckstatus",1);
						PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")-5000);
						cash.text=PlayerPrefs.GetInt("Cash") + "$";
					}else{
						
						cashdialog.SetActive(true);
					}
				}
				
			}

		}
		
		
		
	}

	
}
