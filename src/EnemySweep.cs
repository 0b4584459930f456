/*
 * Tracks kills per spawn group and awards a sweep bonus once a group's kill count reaches its
 * enemy count. Each AddEnemySweepItem call records one kill with the enemy's position and score.
 * The first kill of a group with more than three enemies opens an item, and later kills raise its
 * count. When the count reaches the group size, AchieveEnemySweep plays a sound, grants bomb
 * charge and triple score, and schedules ShowScoreText. RemoveSweepList holds the SpawnID of each
 * open item and changes in step with EnemySweepList.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemySweep : MonoBehaviour {

    // public
    public Vector3 EnemyPos;
    public int EnemyScore;

    // private
    Vector3 ScorePos;
    /// <summary>
    /// Bonus of the latest sweep, kept in a field so ShowScoreText can show it when it runs 0.2
    /// seconds later.
    /// </summary>
    int AddScore;
    /// <summary>
    /// Running sum of every sweep bonus this component has awarded.
    /// </summary>
    public int TotalScoreBonus;

    public List<EnemySweepItem> EnemySweepList = new List<EnemySweepItem>();

    public List<int> RemoveSweepList = new List<int>();

    void Start() {}
    void Update() {}

    bool IsExistSpawnID( int mSpawnID ) {

        for(int i = 0; i < EnemySweepList.Count; i++) {

            if(EnemySweepList[i].SpawnID == mSpawnID){
                return true;
            }

        }

        return false;
    }

    /// <summary>
    /// Returns 0 when no item matches, which is also a valid index, so AddEnemySweepItem calls it
    /// only after IsExistSpawnID has confirmed a match.
    /// </summary>
    int FindIndexSpawnID( int mSpawnID ) {

        for(int i = 0; i < EnemySweepList.Count; i++) {

            if( EnemySweepList[i].SpawnID == mSpawnID ) {
                return i;
            }

        }

        return 0;
    }


    public void AddEnemySweepItem( int mSpawnID, int mEnemyMaxCount, Vector3 mEnemyPos, int mScore ) {

        // SpawnID 0 is never tracked.
        if( mSpawnID == 0 ){
            return;
        }
		
        // Stored before any early return; AchieveEnemySweep later offsets EnemyPos in place to
        // place its effects.
        EnemyPos = mEnemyPos;
        EnemyScore = mScore;

        // Exist : Index return
        if( IsExistSpawnID( mSpawnID ) ) {
            int index = FindIndexSpawnID( mSpawnID );

            // The matching item is replaced by a new one with SweepCount one higher and moved to
            // the end of the list; a group of 5 reaches SweepCount 5 on its fifth kill and
            // completes.
            EnemySweepItem inputDefaultEsweep = new EnemySweepItem();
            inputDefaultEsweep.SpawnID = EnemySweepList[index].SpawnID;
            inputDefaultEsweep.SweepCount = EnemySweepList[index].SweepCount + 1;
            inputDefaultEsweep.EnemyMaxCount = EnemySweepList[index].EnemyMaxCount;

            EnemySweepList.RemoveAt( index );

            EnemySweepList.Add( inputDefaultEsweep );

            if( SearchEnemySweep( inputDefaultEsweep ) ) {
                AchieveEnemySweep( inputDefaultEsweep.SpawnID );

                //remove
                int removeIdx = EnemySweepList.IndexOf( inputDefaultEsweep );

                RemoveSweepList.RemoveAt( RemoveSweepList.IndexOf(EnemySweepList[removeIdx].SpawnID ) );
                EnemySweepList.RemoveAt( removeIdx );
            }

        }
        else {

            EnemySweepItem inputDefaultEsweep = new EnemySweepItem();
            inputDefaultEsweep.SpawnID = mSpawnID;
            inputDefaultEsweep.SweepCount = 1;
            inputDefaultEsweep.EnemyMaxCount = mEnemyMaxCount;

			//3마리 이하는 체크안함.
			if( inputDefaultEsweep.EnemyMaxCount <= 3 ){
				return;
			}
			
            EnemySweepList.Add( inputDefaultEsweep );

            RemoveSweepList.Add( mSpawnID );
        }
    }

    /// <summary>
    /// True when the item's SweepCount equals EnemyMaxCount, the group size recorded on the group's
    /// first kill.
    /// </summary>
    bool SearchEnemySweep( EnemySweepItem esItem ) {

        int idx = EnemySweepList.IndexOf( esItem );

        if( EnemySweepList[idx].SweepCount == EnemySweepList[idx].EnemyMaxCount ) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Removes the first item with this SpawnID from both lists, ending tracking for that group
    /// without a bonus.
    /// </summary>
    public void DeleteEnemySweepItem( int mSpawnID ) {
        for( int i = 0; i < EnemySweepList.Count; i++ ) {

            if( EnemySweepList[i].SpawnID == mSpawnID ) {
                EnemySweepList.RemoveAt( i );
                RemoveSweepList.RemoveAt( RemoveSweepList.IndexOf( mSpawnID ) );
                break;
            }

        }


    }
    
    void AchieveEnemySweep( int mSpawnID ){
		
		QSoundMgr.Get.Play( "Sound/Sound/ComboSuccess_Obj", false );
		
		GameObject player = GameObject.FindGameObjectWithTag( "Player" );
		
		if( null != player ) {
			
			GameObject prefab = Global.PrefabMgr.ParticleSpawn( Global.PrefabMgr.preloader.EnemySweepText.transform );
			
            // The sweep text is raised and pushed forward from the kill; near either side x moves
            // 75 toward the centre, so x -350 becomes -275, while x from -300 to 300 is kept.
            EnemyPos.z += 50.0f;
            EnemyPos.y += 100.0f;

            if( EnemyPos.x < -300.0f ) {
                EnemyPos.x += 75.0f;
            }
            else if( EnemyPos.x > 300.0f ) {
                EnemyPos.x -= 75.0f;
            }
			
			prefab.transform.position = EnemyPos;
			
			PlayerBombInfo playerBombInfo = player.GetComponent<PlayerBombInfo>();

			playerBombInfo.Increase( 50 );
			
			// The bonus is three times the score of the enemy killed last, so 200 gives 600, added
			// both to TotalScoreBonus and to the current game score.
			AddScore = EnemyScore * 3;
			
			TotalScoreBonus += AddScore;
			
            //점수보정
            Global.PlayerInfo.GameInfo.CurrentScore += AddScore;
						
            // The score text sits 65 right and 35 back from the sweep text, so x -275 becomes -210
            // and z ends 15 past the kill.
            EnemyPos.x += 65.0f;
            EnemyPos.z -= 35.0f;
			
			ScorePos = EnemyPos;
			
			Invoke( "ShowScoreText", 0.2f );
		}
	}
	
	/// <summary>
	/// Runs through Invoke and uses ScorePos and AddScore as they stand when it runs, showing the
	/// bonus in cyan at 1.5 scale.
	/// </summary>
	void ShowScoreText()
	{
		GameObject prefab = Global.PrefabMgr.EnemySpawn( Global.PrefabMgr.preloader.InGameText.transform );
		
		prefab.transform.position = ScorePos;
		
		prefab.transform.localScale = new Vector3( 1.5f, 1.5f, 1.5f );
		
		tk2dTextMesh textMesh = prefab.GetComponentInChildren<tk2dTextMesh>();
        textMesh.text = string.Format("{0}", AddScore);
        textMesh.color = Color.cyan;
        textMesh.Commit();	
	}
}
