/*
 * Each frame, casts a ray from the game camera through every particle of the legacy emitter. A
 * particle whose ray first hits the player damages it by Demage, then has its energy set to zero
 * so it dies and cannot hit again.
 */
using UnityEngine;

public class ParticleCollider : MonoBehaviour {
	Transform _thisTransform;
	Particle[] particle;
	RaycastHit hit;
	public int Demage=5; //伤害至
	// Use this for initialization
	void Start () {
		_thisTransform=transform;
	}
	// Update is called once per frame
	void Update () {
		rayTest ();
	}

	void rayTest (){
		particle = _thisTransform.particleEmitter.particles; //手动设置粒子发射
		for(int i=0;i<particle.Length;i++){
			if(Physics.Raycast(UIManager.UIManagerScript.gameCameraTrans.position,particle[i].position-UIManager.UIManagerScript.gameCameraTrans.position,out hit,1000)){
				// 检测到粒子撞向飞机
				if(hit.collider.tag=="PCTag"){
					PCManager.PCManagerScript.PCApplyDamage(Demage);

					particle[i].energy=0;
					_thisTransform.particleEmitter.particles= particle;//设置引擎至特效生命
				}
			}
		}
	}
}
