/*
 * Acts as a clickable button that moves the selected vehicle through the range the current level
 * permits, keeping all state in PlayerPrefs. Start clears the nine per-vehicle flags. Update casts
 * a ray from the pointer, and on a click that lands on this object it plays the button sound,
 * calls checkLevels and hides the button. checkLevels reads Level, increments Vehicle, skips any
 * vehicle whose flag is nonzero by calling itself again, wraps back to 1 at the level's limit and
 * sets change to 1 for other code to act on. The unlock object is shown when indi equals the
 * level's threshold.
 */
using UnityEngine;

public class VehicleChange : MonoBehaviour {

	/// <summary>
	/// Camera whose ScreenPointToRay turns the pointer position into the ray tested each frame.
	/// </summary>
	public Camera camera;
	/// <summary>
	/// Filled by Physics.Raycast with the first collider the pointer ray meets.
	/// </summary>
	private RaycastHit hit;
	private Ray myRay;
    private Ray mouseRay;
    public Touch touch;
	
	/// <summary>
	/// Notice object that checkLevels activates when indi equals the threshold for the current
	/// level; nothing here deactivates it.
	/// </summary>
	public GameObject unlock;
	
	public AudioClip btnsound;

	// Use this for initialization
	void Start () {
		// Gives the AudioSource on this object the click sound, so that audio.Play in Update plays
		// it.
		audio.clip=btnsound;
		
		// Every start clears Vehicle1 to Vehicle9, so a flag is nonzero in checkLevels only if
		// something sets it after this runs; Vehicle10 is never written here, and GetInt returns 0
		// for a missing key.
		PlayerPrefs.SetInt("Vehicle1", 0);
		PlayerPrefs.SetInt("Vehicle2", 0);
		PlayerPrefs.SetInt("Vehicle3", 0);
		PlayerPrefs.SetInt("Vehicle4", 0);
		PlayerPrefs.SetInt("Vehicle5", 0);
		PlayerPrefs.SetInt("Vehicle6", 0);
		PlayerPrefs.SetInt("Vehicle7", 0);
		PlayerPrefs.SetInt("Vehicle8", 0);
		PlayerPrefs.SetInt("Vehicle9", 0);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	// The ray is rebuilt every frame, but only the first collider it hits counts, so another
	// collider in front of the button blocks the click.
	mouseRay = this.camera.ScreenPointToRay (Input.mousePosition);
        if (Physics.Raycast(mouseRay, out hit))
        {
            // GetMouseButtonDown is true only in the frame the button goes down, so holding it
            // does not cycle repeatedly.
            if (Input.GetMouseButtonDown(0))
            {
                if (hit.collider.gameObject == this.gameObject)
                {
					audio.Play();
					checkLevels();
					// Deactivating the button also stops its Update, so it takes no further clicks
					// until other code reactivates it.
					this.gameObject.SetActive(false);
                }
            }

        }
	
	}
	
	/// <summary>
	/// Every level block has the same shape and differs only in its indi threshold and wrap value.
	/// The wrap value is 3 for level 1, 4 for levels 2 to 4, 5 for 5 to 7, 6 for 8 to 10, 7 for 11
	/// and 12, 8 for 13 and 14, 9 for 15 and 16, and 10 for 17 to 20, so level N selects vehicles 1
	/// to wrap minus 1. A Level outside 1 to 20 changes nothing.
	/// </summary>
	public void checkLevels(){
		
		Debug.Log("levels");
	
		// Level 1 trace: Vehicle 1 becomes 2, Vehicle2 reads 0, so 2 is kept. On the next click 2
		// becomes 3, Vehicle3 reads 0, and 3 equals the wrap value, so it is reset to 1. Level 1
		// therefore alternates between vehicles 1 and 2.
		if(PlayerPrefs.GetInt("Level") == 1){
			Debug.Log("Vehicle==1");
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			// The key name is built from the new value, so Vehicle 2 reads Vehicle2. A zero flag
			// accepts the vehicle; a nonzero flag falls to the else and recurses, which increments
			// again.
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
				
				// The unlock check runs before any wrap and depends only on indi, not on which
				// vehicle was chosen.
				if(PlayerPrefs.GetInt("indi")==2){
					unlock.SetActive(true);
				}
				// The reset runs only on the accepting path; it also takes a vehicle past the wrap
				// value, which the recursion reaches when the flag for the wrap value is nonzero.
				if(PlayerPrefs.GetInt("Vehicle")>=3){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				// change is set to 1 each time a vehicle is accepted; this method never clears it.
				PlayerPrefs.SetInt("change", 1);
			}else{
				// The recursive call runs the whole method again and re-reads Level, so it stays
				// in the same block until it finds a zero flag.
				checkLevels();
			}
				
			}
		
		// This if and the else if below form one chain, while the other levels use separate ifs;
		// Level is not written here, so at most one block runs per call either way.
		if(PlayerPrefs.GetInt("Level") == 2){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
			if(PlayerPrefs.GetInt("indi")==2){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=4){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}  
		else if(PlayerPrefs.GetInt("Level") == 3){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
				
				// From level 3 the indi threshold rises to 3; it becomes 4 from level 6, 5 from
				// level 10, 6 from level 14 and 7 from level 18.
				if(PlayerPrefs.GetInt("indi")==3){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=4){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}
		
		if(PlayerPrefs.GetInt("Level") == 4){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
				if(PlayerPrefs.GetInt("indi")==3){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=4){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}
			
		if(PlayerPrefs.GetInt("Level") == 5){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
				if(PlayerPrefs.GetInt("indi")==3){
					unlock.SetActive(true);
				}
				// With wrap value 5, levels 5 to 7 cycle through vehicles 1 to 4.
				if(PlayerPrefs.GetInt("Vehicle")>=5){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}
			
		if(PlayerPrefs.GetInt("Level") == 6){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
			if(PlayerPrefs.GetInt("indi")==4){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=5){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}  
		
		if(PlayerPrefs.GetInt("Level") == 7){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
				
				if(PlayerPrefs.GetInt("indi")==4){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=5){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}
			
		if(PlayerPrefs.GetInt("Level") == 8){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
				if(PlayerPrefs.GetInt("indi")==4){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=6){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}
			
		if(PlayerPrefs.GetInt("Level") == 9){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
				if(PlayerPrefs.GetInt("indi")==4){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=6){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}
			
		if(PlayerPrefs.GetInt("Level") == 10){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
				if(PlayerPrefs.GetInt("indi")==5){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=6){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}
			
		if(PlayerPrefs.GetInt("Level") == 11){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
			if(PlayerPrefs.GetInt("indi")==5){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=7){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}  
		
		if(PlayerPrefs.GetInt("Level") == 12){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
				
				if(PlayerPrefs.GetInt("indi")==5){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=7){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}
			
		if(PlayerPrefs.GetInt("Level") == 13){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
				if(PlayerPrefs.GetInt("indi")==5){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=8){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}
			
		if(PlayerPrefs.GetInt("Level") == 14){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
				if(PlayerPrefs.GetInt("indi")==6){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=8){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}
			
		if(PlayerPrefs.GetInt("Level") == 15){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
			if(PlayerPrefs.GetInt("indi")==6){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=9){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}  
		
		if(PlayerPrefs.GetInt("Level") == 16){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
				
				if(PlayerPrefs.GetInt("indi")==6){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=9){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}
			
		if(PlayerPrefs.GetInt("Level") == 17){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
				if(PlayerPrefs.GetInt("indi")==6){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=10){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}
			
		if(PlayerPrefs.GetInt("Level") == 18){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
				if(PlayerPrefs.GetInt("indi")==7){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=10){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}
			
		if(PlayerPrefs.GetInt("Level") == 19){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
				if(PlayerPrefs.GetInt("indi")==7){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=10){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}
			
		// In the last block, with wrap value 10 the cycle is 1 to 9; Vehicle10 is read only just
		// before the reset and reads 0 unless it is written elsewhere.
		if(PlayerPrefs.GetInt("Level") == 20){
			PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle")+1);
			if(PlayerPrefs.GetInt("Vehicle"+ PlayerPrefs.GetInt("Vehicle"))==0){
				if(PlayerPrefs.GetInt("indi")==7){
					unlock.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Vehicle")>=10){
				PlayerPrefs.SetInt("Vehicle", 1);
				}
				PlayerPrefs.SetInt("change", 1);
			}else{
				checkLevels();
			}
				
			}
	
	}
	
}
