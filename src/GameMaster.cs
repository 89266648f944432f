/*
 * Tracks how many sheep remain, maps the two fire buttons to TimeLordController speed changes, and
 * draws the last death notice. Sheep call removeSheep and showRIPInfo when killed, and when the
 * count reaches zero the loss scene loads. The score display is refreshed only when the count
 * differs from the last value shown.
 */
using UnityEngine;

public class GameMaster : MonoBehaviour {
    public GameObject HerdController;
	
	/// <summary>
	/// -1 means slowed, 1 means sped up and 0 means normal. Starting at 1 means the first frame
	/// without buttons calls NormalTime.
	/// </summary>
	private int _actualState;
	private int _sheepCount;
	private int _lastSheepCountUpdate;
    private TimeLordController timeLord;
    private ScoreManager _scoreManager;
    private string SLOW_DOWN = "Fire1";
    private string SPEED_UP = "Fire2";

    private string _ripInfo;

    private string[] names = new string[] { "eugenia", "karol", "george", "mateusz", "jadzia", "jędrek", "kazik", "mariola", "kaśka", "wiktor", "mietek", "aneta", "pelagia", "dobromir", "światowid", "mieszko", "dobromira", "jagna" };

    void Start() {
        if (this.HerdController !=null) {
            _sheepCount = this.HerdController.GetComponent<HerdController>().sheepsNumber;
        }
		_actualState = 1;
		_lastSheepCountUpdate = _sheepCount;
		timeLord = (TimeLordController)GetComponent("TimeLordController");
        _scoreManager = (ScoreManager) GetComponent("ScoreManager");
        if(_scoreManager != null){
            _scoreManager.UpdateScore(_sheepCount, true);
        }
    }
	
	void Update() {
		ButtonEvents();
		UpdateSheepUICounter();
	}
	
	void ButtonEvents()
	{
		// Slow-down wins when both buttons are held. Each branch fires only on a change of state,
		// so a held button calls the time lord once.
		if(Input.GetButton(SLOW_DOWN) && _actualState != -1){
			_actualState = -1;
			timeLord.SlowDownTime();
		}else if(Input.GetButton(SPEED_UP) && Input.GetButton(SLOW_DOWN) == false && _actualState != 1){
			_actualState = 1;
			timeLord.SpeedUpTime();
		}else if(Input.GetButton(SLOW_DOWN) == false && Input.GetButton(SPEED_UP) == false && _actualState != 0){
			_actualState = 0;
			timeLord.NormalTime();
		}
	}

    void TriggerGameLoose() {
        Application.LoadLevel("LooseLevel");
    }

	void UpdateSheepUICounter(bool isInit = false)
	{
		if(_lastSheepCountUpdate != _sheepCount){
            if (_scoreManager != null) {
                _scoreManager.UpdateScore(_sheepCount, isInit);
			}
			_lastSheepCountUpdate = _sheepCount;
		}
	}
	
	public void removeSheep() {
		_sheepCount--;
        // Any count at or below zero loads the loss scene.
        if (_sheepCount <= 0) {
            TriggerGameLoose();
        }
	}

    public void showRIPInfo(KillTypes killType) {
        // Names the dead sheep after one from names, shown until the next death replaces it.
        _ripInfo = "RIP " + names[Random.Range(0, names.Length)] + " (" + killType + ")";
    }

    void OnGUI() {
        if (_ripInfo != null) {
            GUI.Button(new Rect(10, 40, 300, 20), _ripInfo);
        }
    }

    public int SheepCount() {
        return _sheepCount;
    }
}
