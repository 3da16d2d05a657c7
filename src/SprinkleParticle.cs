using UnityEngine;

/// <summary>
/// Bursts particles from preset systems chosen by an effect number. InstantiateParticle maps 0 to
/// systems 0 and 1, 1 to 2 and 3, 2 to 4, 3 to 5, and 4 to 6, 7 and 8. Each system emits 10, 10,
/// 20, 20 and 7 particles respectively, and other numbers emit nothing. Pressing P replays
/// particleInt.
/// </summary>
public class SprinkleParticle : MonoBehaviour {

    public ParticleSystem[] _particleSystem;
    public int particleInt;


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.P))
        {
            InstantiateParticle(particleInt);
        }
	}

    public void InstantiateParticle(int i)
    {
        if(i == 0)
        {
            _particleSystem[0].Emit(10);
            _particleSystem[1].Emit(10);
        }else if(i == 1)
        {
            _particleSystem[2].Emit(10);
            _particleSystem[3].Emit(10);
        }
        else if (i == 2)
        {
            _particleSystem[4].Emit(20);
        }
        else if(i == 3)
        {
            _particleSystem[5].Emit(20);
        }else if (i == 4)
        {
            _particleSystem[6].Emit(7);
            _particleSystem[7].Emit(7);
            _particleSystem[8].Emit(7);
        }
    }
}
