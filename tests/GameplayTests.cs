/*
 * These tests play the gameplay scene through the same text commands a player types, then check
 * which objects are shown, Time.timeScale, the sound pause, prefs and printed lines. Each test
 * counts time in 0.02-second frames, so waits such as 2.46 against 2.52 seconds pin an event to
 * within a few frames. Level numbers select the spawn point, time limit and objective count that
 * Program.Gameplay sets up for that level.
 */
using UnityEngine;
using Xunit;

public class GameplayTests : StartTests
{
    [Fact]
    public void LevelStartsAtItsSpawnWithInfoShownAndTimeFrozen()
    {
        Play(2, 6);
        GameObject car = Object.FindObjectOfType<RCCCarControllerV2>().gameObject;
        Assert.True(Shown("Level2") && !Shown("Level1"));
        Assert.Equal(GameObject.Find("Level2Pos").transform.position, car.transform.position);
        Assert.Same(car, Object.FindObjectOfType<bl_MiniMap>().m_Target);
        // "wait 0.4" runs 20 frames. Afterwards the camera sits on the car and the level info is
        // up with time frozen at scale 0.
        Run("wait 0.4");
        Assert.Equal(car.transform.position, Object.FindObjectOfType<RCCCarCamera>().transform.position);
        Assert.True(Shown("Info2") && !Shown("BtnPause"));
        Assert.False(GameObject.Find("RCCCanvas").GetComponent<Canvas>().enabled);
        Assert.Equal(0, Time.timeScale);

        // Hiding the info brings back the pause button and the RCC canvas and restores timeScale
        // to 1.
        Run("click hideInfo");
        Assert.True(Shown("BtnPause") && !Shown("Info2"));
        Assert.True(GameObject.Find("RCCCanvas").GetComponent<Canvas>().enabled);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TutorialsShowOnLevelOneOnly()
    {
        Drive(1, 3);
        Assert.Contains("Tut1 shown", Run("wait 3"));
        Drive(2, 3);
        Assert.DoesNotContain("Tut", Run("wait 9"));
    }

    [Fact]
    public void CountdownFailsTheLevel()
    {
        Drive(1, 3);
        // Level 1's 60-second limit runs out between these two waits. The failed menu follows
        // about five seconds later, with ad 3 printed in the same frame.
        Run("wait 59.5");
        Assert.True(Object.FindObjectOfType<RCCCarControllerV2>().canControl);
        Run("wait 0.2");
        Assert.False(Object.FindObjectOfType<RCCCarControllerV2>().canControl);
        Run("wait 4.8");
        Assert.False(Shown("FailedMenu"));
        Assert.Contains("ad 3 shown", Run("wait 0.2"));
        Assert.True(Shown("FailedMenu"));
        Run("wait 0.2");
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ObjectivesWinTheLevelAndUnlockTheNext()
    {
        Drive(3, 3);
        // Level 3 needs two kills. The win menu appears between 2.46 and 2.52 seconds after the
        // second one, and Unlocks then points one past level 3.
        Run("send LevelObjectives Killed", "wait 3");
        Assert.False(Shown("WinMenu"));
        Run("send LevelObjectives Killed", "wait 2.46");
        Assert.False(Shown("WinMenu"));
        Run("wait 0.06");
        Assert.True(Shown("WinMenu"));
        Assert.Equal(4, PlayerPrefs.GetInt("Unlocks"));

        Drive(2, 5);
        Run("send LevelObjectives Killed", "send LevelObjectives Killed", "wait 2.6");
        Assert.Equal(5, PlayerPrefs.GetInt("Unlocks"));

        Drive(6, 6);
        for (int i = 0; i < 4; i++)
        {
            Run("send LevelObjectives Killed");
        }
        Run("wait 2.6");
        // Level 6 is the last level, so it shows WinMenu1 instead of WinMenu.
        Assert.True(Shown("WinMenu1") && !Shown("WinMenu"));
        Assert.Equal(6, PlayerPrefs.GetInt("Unlocks"));
    }

    [Fact]
    public void PauseFreezesTimeAndSoundUntilResume()
    {
        Drive(1, 3);
        // "wait 0.22" is 11 frames with time still running; the next two frames show ad 2 and then
        // the pause.
        Run("click BtnPause", "wait 0.22");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("ad 2 shown", Run("wait 0.04"));
        Assert.True(Shown("PauseMenu") && AudioListener.pause);
        Assert.Equal(0, Time.timeScale);

        Run("click BtnResume");
        Assert.False(Shown("PauseMenu") || AudioListener.pause);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void NextReplayAndMainLeaveTheLevel()
    {
        Drive(5, 6);
        // After winning level 5, Next reaches level 6 within eight frames. Next from level 6
        // instead returns to scene 1, the level selection.
        Run("send LevelObjectives Killed", "send LevelObjectives Killed", "send LevelObjectives Killed", "wait 4.5", "click BtnNext", "wait 0.16");
        Assert.Equal(6, Game_Manager.Instance.currentLevel);
        Assert.True(Shown("Level6"));

        Drive(6, 6);
        for (int i = 0; i < 4; i++)
        {
            Run("send LevelObjectives Killed");
        }
        Run("wait 4.5", "click BtnNext", "wait 0.16");
        Assert.Equal(1, Application.loadedLevel);

        Drive(2, 6);
        Assert.Contains("scene 2 loaded", Run("click BtnPause", "wait 0.3", "click BtnReplay", "wait 0.16"));
        Assert.True(Shown("Level2"));
        Run("wait 0.4", "click hideInfo", "click BtnPause", "wait 0.3", "click BtnMain", "wait 0.16");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void InfoButtonFreezesTimeUntilOk()
    {
        Drive(4, 6);
        Run("click BtnInfo");
        Assert.True(Shown("LevelInfo4"));
        Assert.Equal(0, Time.timeScale);
        Run("click BtnInfoOK");
        Assert.False(Shown("infoBack"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ArrowTurnsToItsTarget()
    {
        Play(1, 3);
        Run("wait 0.02");
        Quaternion rotation = GameObject.Find("DirectionalArrow").transform.rotation;
        // Yaw is atan2(30, 0) = 90 degrees with no pitch. Half that angle is 45 degrees, so y =
        // sin 45 and w = cos 45, both about 0.7071.
        Assert.Equal(0.7071, rotation.y, 3);
        Assert.Equal(0.7071, rotation.w, 3);
    }

    [Fact]
    public void MovingCarsTriggerLogsCarsAndHumansOnly()
    {
        Play(1, 3);
        // TrafficCar is tagged "Car" and logs, while Car is tagged "Player" and does not.
        // Retagging TrafficCar "Human" logs again.
        Assert.Contains("Yedssssssss", Run("send MovingCarsCollider OnTriggerStay TrafficCar"));
        Assert.DoesNotContain("Yedssssssss", Run("send MovingCarsCollider OnTriggerStay Car"));
        GameObject.Find("TrafficCar").tag = "Human";
        Assert.Contains("Yedssssssss", Run("send MovingCarsCollider OnTriggerStay TrafficCar"));
    }
}
