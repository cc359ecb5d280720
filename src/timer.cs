/*
 * Counts a minutes-and-seconds clock down once a second with InvokeRepeating, shows it as text and
 * a fill bar, and reports time-out to LevelManage.LevelField. Start takes the inspector values
 * and, when check is set, starts the countdown. timeStart runs each tick, while Update borrows
 * minutes, detects zero and fires LevelField once. start() re-arms borrowState, endState and
 * endDialogue, and stop() switches off the borrow and end checks.
 */
using UnityEngine.UI;
using UnityEngine;

public class timer : MonoBehaviour
{
    /// <summary>
    /// borrowState and endState both start at 1. Setting them to 2 stops the minute borrow and the
    /// end check.
    /// </summary>
    private int  borrowState=1; 
    private int endState=1;
    bool endDialogue=true;
    
    public int minutes;
    public int seconds;
    public bool check;
    /// <summary>
    /// Values that reStart restores; setTime and Start record them.
    /// </summary>
    private int minutesBackup;
    private int secondsBackup;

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
        endDialogue = true;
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
        // remaining/actual.
        actual = (minutes * 60) + seconds;
        remaining = actual;
    }

    float actual;
    float remaining;

    public Image timeBar;
    public Text timeText;
    LevelManage lm; 
int mod;
    void Update()
    {
        minutes = this.getMinute();
        seconds = this.getSecond();

        remaining = ((minutes * 60) + seconds);
        // endDialogue makes LevelField fire once per run until start() re-arms it.
        if (isEnd() && endDialogue) 
        {
            lm.LevelField ();
            endDialogue=false;
        }
        // At 0:00 the clock is clamped, ticking is cancelled and End is set. LevelField then fires
        // on the following frame through the isEnd check above.
        if (minutes <= 0 && seconds<= 0 && endState==1)
        {
            minutes = 0;
            seconds = 0;
            Stop = true;
            End = true;
			borrowState = 2;
			endState = 2;
            CancelInvoke("timeStart");
        }
		// Borrows a minute if the seconds have gone below 0.
		if (seconds < 0 && borrowState == 1) 
		{
			seconds = 59;
			minutes--;
		}
	}


	void timeStart()
	{
		// A tick from a whole minute borrows one: 2:00 becomes 1:59.
		if (seconds-- == 0 && borrowState == 1)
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

		remaining = ((minutes * 60) + seconds);

		if (timeBar != null)
		{
			// The bar shows the fraction of time left: 75 of 150 seconds gives 0.5.
			timeBar.fillAmount = remaining / actual;
		}

	}

	public bool isEnd()
	{
		return End;
	}
	public void start()
	{endDialogue=true;
    endState = 1;
    borrowState = 1;
		End = false;
		// The first tick comes after 0.5 s, then one each second.
		InvokeRepeating("timeStart", 0.5f, 1.0f);
  }
	/// <summary>
	/// Returns to the values saved by Start or setTime and restarts ticking with the end checks
	/// re-armed.
	/// </summary>
	public void reStart()
	{
		print("restrt");
		CancelInvoke("timeStart");
		minutes = minutesBackup;
		seconds = secondsBackup;
		print(minutes);
        print(minutesBackup);
		

		start();
	}
	/// <summary>
	/// Unlike pause, this also switches off the borrow and end checks, so Update no longer ends the
	/// run at zero.
	/// </summary>
	public void stop()
	{
		CancelInvoke("timeStart");
		borrowState = 2; 
		endState = 2;
	}
	public void pause()
	{
		CancelInvoke("timeStart");
	}

	/// <summary>
	/// Restarts ticking after pause; the first tick comes 0.5 s later.
	/// </summary>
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
	/// Pads each part to two digits, so 1 minute 5 seconds gives "01 : 05". Under 30 seconds in the
	/// last minute, the text and bar turn transparent and fade restores them 0.3 s later, so they
	/// blink on each tick.
	/// </summary>
	public string getTime()
	{


		string showMinutes;
		if (this.getMinute() < 10)
		{
			showMinutes = "0" + this.getMinute();

		}

		else
		{
			showMinutes = "" + this.getMinute();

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
            return showMinutes + " : " + showSeconds;
        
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
