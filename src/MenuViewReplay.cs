/*
 * Controls replay playback from a menu. InitView turns on replay mode and starts replay 0, and the
 * buttons restart, pause, switch camera or start one of replays 0 to 4. Back stops playback and
 * returns to the Win or End view depending on game state. Update moves a thumb along a progress
 * bar each frame.
 */
using UnityEngine;

public class MenuViewReplay : MenuView {
	public UILabel CameraTitle;
	public Transform ThumbReplay;

    public GameObject BtnRecStart;
    public GameObject BtnRecStop;
    
    bool recording;

    UIRoot mRoot;

    public override void InitView()
    {                
        InputManager.ActiveInputManager.ScreenSleepNever();
        base.InitView();

        // Update reads this root's scale, so InitView must run before the first Update.
        mRoot = NGUITools.FindInParents<UIRoot>(gameObject);

        recording = false;
        BtnRecStart.SetActive(false);
        BtnRecStop.SetActive(false);

        Master.Replay = true;
        Level.ActiveLevel.InitReplay(0);
        Level.ActiveLevel.StartReplay();
        iAD.HideBannerIfNeeded();
    }

	public void Back()
	{
        InputManager.ActiveInputManager.ScreenSleepSystem();
		Level.ActiveLevel.StopReplay();
		Master.Replay = false;
		Time.timeScale = 0f;
		
		if(Master.GameState == eGameState.WIN)
		{
			MenuMaster.instance.LoadView("Win");
		}
		else
		{
			MenuMaster.instance.LoadView("End");
		}
	}
	
	public void Restart()
	{
		Level.ActiveLevel.InitReplay(0);
		Level.ActiveLevel.StartReplay();
	}
	
	public void PlayPause()
	{
		Level.ActiveLevel.PlayPauseReplay();
	}
	
	public void View()
	{
		Level.ActiveLevel.NextReplayCamera();
	}

    public void replay_play1Click()
    {
        Level.ActiveLevel.InitReplay(0);
        Level.ActiveLevel.StartReplay();
    }

    public void replay_play2Click()
    {
        Level.ActiveLevel.InitReplay(1);
        Level.ActiveLevel.StartReplay();
    }

    public void replay_play3Click()
    {
        Level.ActiveLevel.InitReplay(2);
        Level.ActiveLevel.StartReplay();
    }

    public void replay_play4Click()
    {
        Level.ActiveLevel.InitReplay(3);
        Level.ActiveLevel.StartReplay();
    }

    public void replay_play5Click()
    {
        Level.ActiveLevel.InitReplay(4);
        Level.ActiveLevel.StartReplay();
    }

    void Update()
    {
        // This is the screen width in the root's local units, from its scale and the aspect ratio;
        // for example, scale 0.002 on a 2:1 screen gives 1/0.002*2*2 = 2000.
        float width = 1.0f / mRoot.transform.localScale.x * 2f * Screen.width / Screen.height;
        // Both casts require the active level to be a Level_Replay.
        float progress = (float)((Level_Replay)Level.ActiveLevel).replayIndex / ((Level_Replay)Level.ActiveLevel).ReplayFrameCount;
        // The thumb runs from 24 units inside the left edge to 24 units inside the right edge;
        // progress 0.5 at width 2000 gives -1000+24+976 = 0.
        ThumbReplay.localPosition = new Vector3(-width / 2f + 24f + (width - 48f) * progress, ThumbReplay.localPosition.y, ThumbReplay.localPosition.z);
    }
    
    public void RecStart()
    {
    }

    public void RecStop()
    {
    }
}
