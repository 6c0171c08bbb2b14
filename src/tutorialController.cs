/*
 * Drives a step-by-step tutorial as a state machine over the integer state, showing and hiding
 * instruction panels and toggling the cat's dontMove and dontRotate flags. Update polls input and
 * the cat's position each frame and advances state, while StartTap moves 0 to 1 and collidedPin
 * adds one, freezes the cat and hides every panel. Update itself never leaves states 2, 5 and 9,
 * so collidedPin's increment is what moves past them. When the cat is not alive, state becomes -1
 * and the next click reloads the Tutorial scene; finishing, or SkipTutorial, saves the completion
 * flag and loads GamePanel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class tutorialController : MonoBehaviour {
    public int state;
    public GameObject touch_Panel,hold_Panel,release_Panel,coint_Panel,kitty_Panle1,kitty_Panle2,kitty_Panle3,fin_Game,louse_Panel;
    public CatController _catController;
    
    // Start is called before the first frame update
    void Start() {
        // The cat starts fully frozen and only the touch prompt is visible until StartTap runs.
        state = 0;
        this._catController.dontMove = true;
        this._catController.dontRotate = true;
        this.touch_Panel.SetActive(true);
    }
 
    public void StartTap() {
        state = 1;
        touch_Panel.SetActive(false);
        // Only rotation is released here; movement stays blocked until the button is held in state
        // 2.
        _catController.dontRotate = false;
        UI_Controller.gamePlayed = true;
    }

    public void collidedPin() {
        // Increments rather than sets, so a call in state 2 leads to 3, in 5 to 6 and in 9 to 10;
        // the next state's Update branch re-shows its own panel where it has one.
        state +=1;
        this._catController.dontMove = true;
        this._catController.dontRotate = true;
        touch_Panel.SetActive(false);
        hold_Panel.SetActive(false);
        release_Panel.SetActive(false);
        coint_Panel.SetActive(false);
        kitty_Panle1.SetActive(false);
        kitty_Panle2.SetActive(false);
        kitty_Panle3.SetActive(false);
        fin_Game.SetActive(false);
        louse_Panel.SetActive(false);
    }

    public void SkipTutorial() {
        // Uses the same key and scene as the finishing branch in state 11, so skipping and
        // finishing leave the same saved progress.
        PlayerPrefs.SetInt("tutorialComplate", 1);
        PlayerPrefs.Save();
        SceneManager.LoadScene("GamePanel");
    }
    
    public void getedCoint() {
        coint_Panel.SetActive(false);
    }

    // Update is called once per frame
    void Update(){

        switch (state) {
            case -1:
                if (Input.GetMouseButtonDown(0)) {
                    UI_Controller.gamePlayed = false;
                    SceneManager.LoadScene("Tutorial");
                }               
                break;
            case 1:
                // Waits until silkinish.z drops to -10 or below, then stops rotation and shows the
                // hold prompt.
                if (_catController.silkinish.z <= -10.0f) {
                    this._catController.dontRotate = true;
                    hold_Panel.SetActive(true);
                    state += 1;
                }
                break;
            case 2:
                // Holding the button frees the cat and hides the prompt, and letting go freezes it
                // and shows the prompt again, every frame.
                if (Input.GetMouseButton(0)) {
                    hold_Panel.SetActive(false);
                    this._catController.dontRotate = false;
                    this._catController.dontMove = false;
                }else {
                    hold_Panel.SetActive(true);
                    this._catController.dontRotate = true;
                    this._catController.dontMove = true;
                }

                break;
            case 3:
                // GetMouseButtonUp is true only in the frame of release, so until then the release
                // prompt is re-shown each frame.
                if (Input.GetMouseButtonUp(0)) {
                    release_Panel.SetActive(false);
                    this._catController.dontRotate = false;
                    state += 1;
                }else {
                    release_Panel.SetActive(true);
                }
                break;
            case 4:
                // The next threshold is -35; the coin panel shown here stays up until getedCoint
                // or collidedPin hides it.
                if (_catController.silkinish.z <= -35.0f) {
                    this._catController.dontRotate = false;
                    this._catController.dontMove = false;
                    state += 1;
                    coint_Panel.SetActive(true);
                }
                break;
            case 6:
                // Taps in states 6, 7 and 8 step through the three panels in turn, and any frame
                // of state 6 without a click shows the first one.
                if (Input.GetMouseButtonDown(0)) {
                    state += 1;
                    kitty_Panle1.SetActive(false);
                    kitty_Panle2.SetActive(true);
                }else {
                    kitty_Panle1.SetActive(true);
                }
                break;
            case 7:
                if (Input.GetMouseButtonDown(0)) {
                    state += 1;
                    kitty_Panle2.SetActive(false);
                    kitty_Panle3.SetActive(true);
                }
                break;
            case 8:
                if (Input.GetMouseButtonDown(0)) {
                    state += 1;
                    this._catController.dontRotate = false;
                    this._catController.dontMove = false;
                    kitty_Panle3.SetActive(false);
                }
                break;
            case 10:
                // Both flags are set again on every frame while waiting for Win, so any change
                // made to them elsewhere only lasts until the next frame in this state.
                _catController.dontRotate = false;
                _catController.dontMove = false;
                if (this._catController.Win) { 
                    fin_Game.SetActive(true);
                    state += 1;
                }
                break;
            case 11:
                if (Input.GetMouseButtonDown(0)) {
                    state += 1;
                    PlayerPrefs.SetInt("tutorialComplate", 1);
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("GamePanel");
                }
                break;
        }

        // Runs after the switch, so a dead cat overrides whatever state the switch just set, and
        // state is forced back to -1 every frame while isCatAlive is false.
        if (!this._catController.isCatAlive) { 
            louse_Panel.SetActive(true);
            state = -1;
        }
    }
}
