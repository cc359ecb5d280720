using UnityEngine.UI;
using UnityEngine;

public class timer : MonoBehaviour
{
    /// <summary>
    /// a and b both start at 1. Setting them to 2 stops the minute borrow and the end check.
    /// </summary>
    private int  a=1; 
    private int b=1;
    bool enddialouge=true;
    
    public int minutes;
    public int seconds;
    public bool check;
    private int minutesBackup;
    private int secondsBackup;

    /// <summary>
    /// The backups remember the starting time for reStart. A full bar is shown again.
    /// </summary>
    public void setTime(int minutes, int seconds)
    {
        this.minutes = minutes;
        this.seconds = seconds;
        minutesBackup = minutes;
        secondsBackup = seconds;
        actual = (minutes * 60) + seconds;

        if (timeBar != null)
        {
            timeBar.fillAmount = 1;
        }
    }
    private bool Stop = false;
    private bool End = false;


    void Start()
    {
        lm = FindObjectOfType<LevelManage>();
        enddialouge = true;
        minutesBackup = minutes;
        secondsBackup = seconds;

        if (check == true)
        {
            setTime(minutes, seconds);
            start();
        }
        minutes = this.getMinute();
        seconds = this.getSecond();

        // actual is the starting total in seconds. 2:30 gives 150, and the bar shows
        // remianing/actual.
        actual = (minutes * 60) + seconds;
        remianing = actual;
    }

    float actual;
    float remianing;

    public Image timeBar;
    public Text timeText;
    LevelManage lm; 
int mod;
    void Update()
    {
        minutes = this.getMinute();
        seconds = this.getSecond();

        remianing = ((minutes * 60) + seconds);
        // enddialouge makes LevelField fire once per run until start() re-arms it.
        if (isEnd() && enddialouge) 
        {
            lm.LevelField ();
            enddialouge=false;
        }
        // Clamps the clock to 0:00, marks it ended and stops ticking.
        if (minutes <= 0 && seconds<= 0 && b==1)
        {
            minutes = 0;
            seconds = 0;
            Stop = true;
            End = true;
			a = 2;
			b = 2;
            CancelInvoke("timeStart");
        }
		// Borrows a minute if the seconds have gone below 0.
		if (seconds < 0 && a == 1) 
		{
			seconds = 59;
			minutes--;
		}
	}


	/// <summary>
	/// Runs once a second after a 0.5 s delay. It counts scaled time, so it halts while timeScale
	/// is 0.
	/// </summary>
	void timeStart()
	{
		// A tick from a whole minute borrows one: 2:00 becomes 1:59.
		if (seconds-- == 0 && a == 1)
		{
			seconds = 59;
			minutes--;
		}

		if (timeText != null)
		{
			timeText.text = getTime();
		}

		minutes = this.getMinute();
		seconds = this.getSecond();

		remianing = ((minutes * 60) + seconds);

		if (timeBar != null)
		{
			timeBar.fillAmount = remianing / actual;
		}

	}

	public bool isEnd()
	{
		return End;
	}
	public void start()
	{enddialouge=true;
    b = 1;
    a = 1;
		End = false;
		// Re-arms both the end dialog and the borrow logic before ticking resumes.
		InvokeRepeating("timeStart", 0.5f, 1.0f);
  }
	public void reStart()
	{
		print("restrt");
		CancelInvoke("timeStart");
		// Restores the time captured in Start or setTime.
		minutes = minutesBackup;
		seconds = secondsBackup;
		print(minutes);
        print(minutesBackup);
		

		start();
	}
	public void stop()
	{
		CancelInvoke("timeStart");
		a = 2; 
		b = 2;
	}
	public void pause()
	{
		CancelInvoke("timeStart");
	}

	public void resume()
	{
		Stop = false;
		InvokeRepeating("timeStart", 0.5f, 1.0f);
	}
	public void reset()
	{
		minutes = 0;
		seconds = 0;

	}
	public int getSecond()
	{
		return seconds;
	}

	public int getMinute()
	{
		return minutes;
	}





	/// <summary>
	/// Zero-pads both fields. 5 minutes and 7 seconds gives "05 : 07".
	/// </summary>
	public string getTime()
	{


		string showMuinte;
		if (this.getMinute() < 10)
		{
			showMuinte = "0" + this.getMinute();

		}

		else
		{
			showMuinte = "" + this.getMinute();

		}


		string showSeconds;
		if (this.getSecond() < 10)
		{
			showSeconds = "0" + this.getSecond();
		}

		else
		{
			showSeconds = "" + this.getSecond();
		}
		// In the last 30 seconds the text and bar go transparent and fade restores them 0.3 s
		// later, so they blink once per tick.
		if (this.getSecond() < 30 && this.getMinute() == 0)
		{
			if (timeText != null)
			{
				Color color = timeText.color;
				color.a = 0;
				timeText.color = color;
			}
			if (timeBar != null)
			{
				Color color = timeBar.color;
                color.a = 0;
				timeBar.color = color;

			}
			Invoke("fade", 0.3f);
		}
            return showMuinte + " : " + showSeconds;
        
        }
    void fade()
    {
        if (timeText != null)
        {
            Color color = timeText.color;
            color.a = 1;
            timeText.color = color;
        }
        if (timeBar != null)
        {
            Color color = timeBar.color;
            color.a = 1;
            timeBar.color = color;

        }
    }
}
