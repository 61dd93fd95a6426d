// The scene and prefab data that Unity keeps as assets, written as code: the levels, the player's planes and the bullets.
using UnityEngine;

public static partial class Scenes {

	// the bullet prefabs the planes shoot and the levels pool: the same objects for both
	static GameObject pcBullet01, pcBullet02;
	static GameObject[] npcBullets;

	/// <summary>
	/// Makes the bullet prefabs once per engine (Host.Reset destroys them).
	/// </summary>
	static void Bullets () {
		if(pcBullet01)
			return;
		pcBullet01 = Host.Prefab("PCBullet01");
		PCBullet01 b1 = pcBullet01.AddComponent<PCBullet01>();
		b1.speed = 40f;
		b1.damage = 10;
		pcBullet02 = Host.Prefab("PCBullet02");
		PCBullet02 b2 = pcBullet02.AddComponent<PCBullet02>();
		b2.damage = 30;
		b2.smork = pcBullet02.AddComponent<ParticleEmitter>();
		b2.music1 = Clip("missile");
		npcBullets = new GameObject[4];
		for(int i = 0; i < 4; i++){
			GameObject go = npcBullets[i] = Host.Prefab("Bullet0" + (i + 1));
			BulletAttribute b;
			if(i == 0){
				Bullet01 homing = go.AddComponent<Bullet01>();
				homing.time2 = 1f;
				b = homing;
			}else if(i == 1){
				b = go.AddComponent<Bullet02>();
			}else if(i == 2){
				Bullet03 waiting = go.AddComponent<Bullet03>();
				waiting.emitter = go.AddComponent<ParticleEmitter>();
				b = waiting;
			}else{
				Bullet04 homing = go.AddComponent<Bullet04>();
				homing.time2 = 1f;
				b = homing;
			}
			b.speed = 5f;
			b.damage = 10;
			b.destroyTime = 6f;
			go.AddComponent<BoxCollider>().isTrigger = true;
		}
	}

	/// <summary>
	/// A level holds what the scripts look up: the camera rig Control with the game camera 30
	/// above the plane looking down (FlowerAttribute puts the play layer 30 below it), the parents
	/// of the level's tanks and planes, and the pools.
	/// </summary>
	static void Level () {
		Bullets();
		GameObject control = new GameObject("Control");
		control.AddComponent<Control>();
		GameObject cam = Child(control.transform, "GameCamera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.localPosition = new Vector3(0f, 30f, 0f);
		cam.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
		new GameObject("npcTanks");
		new GameObject("npcPlanes");
		ObjectBuffer pool = new GameObject("ObjectBuffer").AddComponent<ObjectBuffer>();
		pool.buffer = new Buffer[2 + npcBullets.Length];
		pool.buffer[0] = new Buffer { prefab = pcBullet01, bufferSize = 40 };
		pool.buffer[1] = new Buffer { prefab = pcBullet02, bufferSize = 10 };
		for(int i = 0; i < npcBullets.Length; i++)
			pool.buffer[2 + i] = new Buffer { prefab = npcBullets[i], bufferSize = 10 };
	}

	/// <summary>
	/// The player's plane, placed under Control low on the screen. Its children M, L and A hold one
	/// weapon per fire level (0 to 3, one muzzle more each); PCManager enables the one in use.
	/// M spreads and L shoots straight (PCBullet01), A launches missiles (PCBullet02).
	/// </summary>
	static GameObject PlanePrefab (string name) {
		GameObject plane = Host.Prefab(name);
		plane.tag = "PCTag";
		plane.AddComponent<PlaneCtrl>();
		plane.AddComponent<BoxCollider>().isTrigger = true;
		string[] types = { "M", "L", "A" };
		for(int i = 0; i < 3; i++){
			Transform type = Child(plane.transform, types[i]).transform;
			for(int j = 0; j < 4; j++){
				GameObject gun = Child(type, "level" + j);
				FlowerAttribute f = i == 0 ? gun.AddComponent<Flower01>() : i == 1 ? (FlowerAttribute)gun.AddComponent<Flower08>() : gun.AddComponent<Flower03>();
				f.enabled = false;
				Weapon(f, i == 2 ? pcBullet02 : pcBullet01, j + 1, i == 0 ? 10f : 0f);
			}
		}
		plane.transform.localPosition = new Vector3(0f, 0f, -10f);
		return plane;
	}

	/// <summary>
	/// A wingman beside the plane: its PlaneCtrl is off, its one gun fires straight.
	/// </summary>
	static GameObject WingmanPrefab (string name, float x) {
		GameObject wingman = Host.Prefab(name);
		wingman.AddComponent<PlaneCtrl>().enabled = false;
		Weapon(Add<Flower01>(Child(wingman.transform, "M").transform, "gun"), pcBullet01, 1, 0f);
		wingman.transform.localPosition = new Vector3(x, 0f, -1f);
		return wingman;
	}

	static void Weapon (FlowerAttribute f, GameObject bullet, int muzzles, float spread) {
		f.bullet = bullet;
		f.shootTime = 0f;
		f.numTime = 0.1f;
		f.intervalTime = 0.15f;
		f.bulletPos = new Transform[muzzles];
		for(int k = 0; k < muzzles; k++){
			float side = k - (muzzles - 1) / 2f;
			f.bulletPos[k] = Child(f.transform, "muzzle" + k).transform;
			f.bulletPos[k].localPosition = new Vector3(side * 0.8f, 0f, 1f);
			f.bulletPos[k].localRotation = Quaternion.Euler(0f, side * spread, 0f);
		}
		if(f is Flower08)
			((Flower08)f).bulletPos1 = new Transform[0];
	}
}
