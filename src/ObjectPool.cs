/*
 * Creates one instance of each effect prefab from Resources when the object wakes and keeps them
 * in static fields. Scripts such as GetRing then move and replay a single shared object instead of
 * spawning their own. Each instance is parked at (-50,-50,-50) until it is used. Six coin pickup
 * effects are kept in an array, and twenty saws are created only in levels 14 to 18. Because the
 * fields are static, any later Awake overwrites them.
 */
using UnityEngine;

[System.Serializable]
public class ObjectPool : MonoBehaviour
{
	
	public static ParticleSystem RingPick ;
	public static ParticleSystem StarPick ;
	public static ParticleSystem SpeedEffect ;
	public static ParticleSystem BoxPick ;
	public static ParticleSystem ConfettiLeft ;
	public static ParticleSystem ConfettiRight ;
	public static ParticleSystem ConfettiSnow ;
	public static ParticleSystem SpawnEffect ;
	public static ParticleSystem SpawnEffectBlast ;
	public static ParticleSystem Explosion ;
	public static ParticleSystem MultiCoins ;
	public static ParticleSystem Splash ;

	public static ParticleSystem BurnedGround;

	public static ParticleSystem BloodSpurt;
	public static ParticleSystem BloodPuddle;
	public static ParticleSystem CutBlood;

	public static ParticleSystem PickEffect ;
	public static ParticleSystem CheckPointEffect ;

	public static GameObject OrangePieces ;
	public static GameObject Blood ;
	public static GameObject MainCamera ;
	
	/// <summary>
	/// Six coin effects; CoinCounter indexes them and is set back to 0 once they are filled.
	/// </summary>
	public static ParticleSystem[] CoinPick ;
	public static int CoinCounter ;
	/// <summary>
	/// Saws exist only after one of levels 14 to 18 has loaded; otherwise Saw keeps its earlier
	/// value.
	/// </summary>
	public static GameObject[] Saw ;
	public static int SawCounter ;
	public virtual void Awake()
	{
		// Resources.Load returns null for a missing path; Instantiate then throws, which ends
		// Awake and leaves the remaining effects unassigned.
		SpawnEffectBlast = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/Holy Blast",typeof(ParticleSystem)));
		// (-50,-50,-50) is the parking spot shared by every pooled object.
		SpawnEffectBlast.transform.position = new Vector3(-50,-50,-50);
		
		SpawnEffect  = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/SU Fun Starnado Rainbow",typeof(ParticleSystem)));
		SpawnEffect.transform.position = new Vector3(-50,-50,-50);
		
		OrangePieces= Instantiate((GameObject)Resources.Load("Prefabs/Pickables-Effects-Powups/Orange Pieces",typeof(GameObject)));
		// Unlike the particle effects, the orange pieces are also deactivated until used.
		OrangePieces.SetActive(false);
		OrangePieces.transform.position = new Vector3(-50,-50,-50);
		
		CheckPointEffect = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/SU Fun Star Pop",typeof(ParticleSystem)));
		CheckPointEffect.transform.position = new Vector3(-50,-50,-50);
		
		RingPick = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/SU Ring Oval Pickup",typeof(ParticleSystem)));
		RingPick.transform.position = new Vector3(-50,-50,-50);
		
		CutBlood = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/CutBlood",typeof(ParticleSystem)));
		CutBlood.transform.position = new Vector3(-50,-50,-50);
		
		BloodPuddle = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/Blood Puddle",typeof(ParticleSystem)));
		BloodPuddle.transform.position = new Vector3(-50,-50,-50);

		BloodSpurt = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/Blood Spray v4",typeof(ParticleSystem)));
		BloodSpurt.transform.position = new Vector3(-50,-50,-50);
		
		BurnedGround = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/Burnt Ground",typeof(ParticleSystem)));
		BurnedGround.transform.position = new Vector3(-50,-50,-50);
		
		Splash = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/Splash",typeof(ParticleSystem)));
		Splash.transform.position = new Vector3(-50,-50,-50);
		
		StarPick   = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/SU Star Gold 5x5 Burst",typeof(ParticleSystem)));
		StarPick.transform.position = new Vector3(-50,-50,-50);
		
	
		SpeedEffect = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/Spray",typeof(ParticleSystem)));
		SpeedEffect.transform.position = new Vector3(-50,-50,-50);
		
		BoxPick = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/SU Pickup Medium",typeof(ParticleSystem)));
		BoxPick.transform.position = new Vector3(-50,-50,-50);
		
		ConfettiLeft = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/SU Fun Confetti Burst LR Fast",typeof(ParticleSystem)));
		ConfettiLeft.transform.position = new Vector3(-50,-50,-50);
		
		ConfettiRight    = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/SU Fun Confetti Burst RL Fast",typeof(ParticleSystem)));
		ConfettiRight.transform.position = new Vector3(-50,-50,-50);
		
		ConfettiSnow  = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/SU Fun Confetti Snow",typeof(ParticleSystem)));
		ConfettiSnow.transform.position = new Vector3(-50,-50,-50);
		
		Explosion = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/Explosion",typeof(ParticleSystem)));
		Explosion.transform.position = new Vector3(-50,-50,-50);
		
		MultiCoins   = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/SU Coin 5x5 Burst Multi",typeof(ParticleSystem)));
		MultiCoins.transform.position = new Vector3(-50,-50,-50);
		
		CoinPick = new ParticleSystem[6];
		CoinCounter = 0;
		// The iterator runs after each body, so it positions the prefab just stored at
		// CoinPick[CoinCounter] and then advances. The loop fills indices 0 to 5.
		for( ; CoinCounter<=5; CoinPick[CoinCounter].transform.position = new Vector3(-50,-50,-50),CoinCounter++)
			CoinPick[CoinCounter]  = Instantiate((ParticleSystem)Resources.Load("Prefabs/Particles/SU Coin 5x5 Emit",typeof(ParticleSystem)));
		// The loop leaves the counter at 6, so it is reset to 0.
		CoinCounter=0;
		
		//Saws only for level 14-18
		if(Application.loadedLevel>13 && Application.loadedLevel<19)
		{ 
				// Application.loadedLevel is the build index, and only indices 14 through 18 reach
				// here.
				Saw = new GameObject[20];
				SawCounter = 0;
				// Same pattern as the coin loop: each saw is parked right after it is created,
				// filling indices 0 to 19.
				for(; SawCounter<=19; Saw[SawCounter].transform.position = new Vector3(-50,-50,-50),SawCounter++)
					Saw[SawCounter] 		 = Instantiate((GameObject)Resources.Load("Prefabs/Enemies/Saw",typeof(GameObject)));
				SawCounter = 0;
		}
			
	}
}
