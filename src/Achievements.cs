/*
 * Unlocks ten achievements. Each one is tied to a PlayerPrefs flag, achiv1 to achiv10, and to a
 * matching ACHIEVEMENT_ID_1 to ACHIEVEMENT_ID_10 that is reported through Social.ReportProgress at
 * full progress. The enum overload records the flag and reports, skipping any achievement whose
 * flag is already 1. The string overload writes nothing and reports only for a flag that is
 * already nonzero, so GunPowerStore sets the flag before calling it. Both overloads pass an empty
 * callback, so whether the report succeeded is never checked.
 */
using UnityEngine;


/// <summary>
/// Declaration order matters: the nth name maps to flag achivn and ACHIEVEMENT_ID_n, so TRIPLEKILL
/// uses achiv1 and RICH uses achiv10.
/// </summary>
public enum AchievementName {
	TRIPLEKILL, PENTAKILL, WHAT_A_GOD, GOOD_BATTLE, NO_LIFE,
	DONE, PERFECT_WORK, GOOD_LOOKING, DESTROYER, RICH
}

public class Achievements : MonoBehaviour
{
	/// <summary>
	/// Each case reads its flag and returns if it equals exactly 1. Otherwise it sets the flag to 1
	/// and then reports, so a repeated call does nothing. A missing key reads as 0 from
	/// PlayerPrefs.GetInt, so the first call for an achievement always reports.
	/// </summary>
	public void unlockAchievement(AchievementName achievement){
		switch (achievement) {
		case AchievementName.TRIPLEKILL:
			
			if (PlayerPrefs.GetInt("achiv1")==1){
				return;
			}
			PlayerPrefs.SetInt("achiv1",1);

			// A progress of 100.0 marks the achievement complete. The local flag stays 1 whether
			// or not the report succeeds.
			Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0, delegate(bool success) {
			});	
			
			break;
			
		case AchievementName.PENTAKILL:
			
			if (PlayerPrefs.GetInt("achiv2")==1){
				return;
			}
			PlayerPrefs.SetInt("achiv2",1);
			
			Social.ReportProgress("ACHIEVEMENT_ID_2", 100.0, delegate(bool success) {
			});	
			break;
			
		case AchievementName.WHAT_A_GOD:
			
			if (PlayerPrefs.GetInt("achiv3")==1){
				return;
			}
			PlayerPrefs.SetInt("achiv3",1);
			
			Social.ReportProgress("ACHIEVEMENT_ID_3", 100.0, delegate(bool success) {
			});	
			break;
			
		case AchievementName.GOOD_BATTLE:
			
			if (PlayerPrefs.GetInt("achiv4")==1){
				return;
			}
			PlayerPrefs.SetInt("achiv4",1);
			
			Social.ReportProgress("ACHIEVEMENT_ID_4", 100.0, delegate(bool success) {
			});	
			break;
			
		case AchievementName.NO_LIFE:
			
			if (PlayerPrefs.GetInt("achiv5")==1){
				return;
			}
			PlayerPrefs.SetInt("achiv5",1);
			
			Social.ReportProgress("ACHIEVEMENT_ID_5", 100.0, delegate(bool success) {
			});	
			break;
			
		case AchievementName.DONE:
			
			if (PlayerPrefs.GetInt("achiv6")==1){
				return;
			}
			PlayerPrefs.SetInt("achiv6",1);
			
			Social.ReportProgress("ACHIEVEMENT_ID_6", 100.0, delegate(bool success) {
			});	
			break;
			
		case AchievementName.PERFECT_WORK:
			
			if (PlayerPrefs.GetInt("achiv7")==1){
				return;
			}
			PlayerPrefs.SetInt("achiv7",1);
			
			Social.ReportProgress("ACHIEVEMENT_ID_7", 100.0, delegate(bool success) {
			});	
			break;
			
		case AchievementName.GOOD_LOOKING:
			
			if (PlayerPrefs.GetInt("achiv8")==1){
				return;
			}
			PlayerPrefs.SetInt("achiv8",1);
			
			Social.ReportProgress("ACHIEVEMENT_ID_8", 100.0, delegate(bool success) {
			});
			
			break;
		case AchievementName.DESTROYER:
			
			if (PlayerPrefs.GetInt("achiv9")==1){
				return;
			}
			PlayerPrefs.SetInt("achiv9",1);
			
			Social.ReportProgress("ACHIEVEMENT_ID_9", 100.0, delegate(bool success) {
			});	
			break;
		case AchievementName.RICH:
			
			if (PlayerPrefs.GetInt("achiv10")==1){
				return;
			}
			PlayerPrefs.SetInt("achiv10",1);
			
			Social.ReportProgress("ACHIEVEMENT_ID_10", 100.0, delegate(bool success) {
			});	
			break;
		}
	}
	/// <summary>
	/// The argument is both the case label and the flag key. A flag of 0 or a missing key returns
	/// early. Any other string, such as achiv11, matches no case and does nothing.
	/// </summary>
	public void unlockAchievement(string achievement){

			switch (achievement) {
			case "achiv1":
				
				// Returning on 0 limits the report to achievements already recorded as unlocked.
				if (PlayerPrefs.GetInt(achievement)==0){
					return;
				}
			
				Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0, delegate(bool success) {
				});	
				
				break;
				
			case "achiv2":
				
				if (PlayerPrefs.GetInt(achievement)==0){
					return;
				}
			
				Social.ReportProgress("ACHIEVEMENT_ID_2", 100.0, delegate(bool success) {
				});	
				break;
				
			case "achiv3":
				
				if (PlayerPrefs.GetInt(achievement)==0){
					return;
				}
			
				Social.ReportProgress("ACHIEVEMENT_ID_3", 100.0, delegate(bool success) {
				});	
				break;
				
			case "achiv4":
				
				if (PlayerPrefs.GetInt(achievement)==0){
					return;
				}

				Social.ReportProgress("ACHIEVEMENT_ID_4", 100.0, delegate(bool success) {
				});	
				break;
				
			case "achiv5":
				
				if (PlayerPrefs.GetInt(achievement)==0){
					return;
				}

				Social.ReportProgress("ACHIEVEMENT_ID_5", 100.0, delegate(bool success) {
				});	
				break;
				
			case "achiv6":
				
				if (PlayerPrefs.GetInt(achievement)==0){
					return;
				}
			
				Social.ReportProgress("ACHIEVEMENT_ID_6", 100.0, delegate(bool success) {
				});	
				break;
				
			case "achiv7":
				
				if (PlayerPrefs.GetInt(achievement)==0){
					return;
				}

				Social.ReportProgress("ACHIEVEMENT_ID_7", 100.0, delegate(bool success) {
				});	
				break;
				
			case "achiv8":
				
				if (PlayerPrefs.GetInt(achievement)==0){
					return;
				}
			
				Social.ReportProgress("ACHIEVEMENT_ID_8", 100.0, delegate(bool success) {
				});
				
				break;
			case "achiv9":
				
				if (PlayerPrefs.GetInt(achievement)==0){
					return;
				}
			
				Social.ReportProgress("ACHIEVEMENT_ID_9", 100.0, delegate(bool success) {
				});	
				break;
			case "achiv10":
				
				if (PlayerPrefs.GetInt(achievement)==0){
					return;
				}

				Social.ReportProgress("ACHIEVEMENT_ID_10", 100.0, delegate(bool success) {
				});	
				break;
			}
	}
}
