using UnityEngine;

public class EnemyBehaviour : MonoBehaviour
{
	//velocidad del enemigo
	//modificable en inspector
	public float EditableTouchSpeed;

	public float MaxSpeed;
	private float timeForSpeed;
	private float timeForMaxSpeed;
	private bool touchedScreen;

	public float EditableSpeed = 10;
	public float Speed = 10;
	public float MaxSpeedLimiter = 25;
	public float SpeedIncrement = 1.5f;
	public float Oscillation = 0.05f;
	public float BulletDamage = 0.75f;
	public float FinalSpeed;
	private Vector3 enemyDir;

	//cañones a la izquierda y derecha
	//para generar BulletNotifications
	public Transform RightGun;
	public Transform LeftGun;

	public ParticleSystem LeftFire;
	public ParticleSystem RightFire;

	void SetFireParticles(bool bEnable)
	{
		LeftFire.enableEmission = bEnable;
		ParticleSystem[] ps = LeftFire.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem p in ps)
		{
			p.enableEmission = bEnable;
		}

		RightFire.enableEmission = bEnable;
		ps = RightFire.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem p in ps)
		{
			p.enableEmission = bEnable;
		}
	}

	private float fireCooldownTime = 0.0f;
	private float rateOfFire = 0.4f;
	private bool CanShoot = true;

	private float hitPoints;
	private int bullets;
	private bool CanIncrementSpeed;
	private bool dead;

	//para buscar al player
	private GameObject player;

	//---- notificaciones
	private BulletNotification bulletMessageBullets;
	private Vector3Notification destroyMessage;
	private Vector3Notification waterMessage;

	//para que si cae al agua no se repita
	private bool WaterInstantiated;	

	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player");
		dead = false;
		MaxSpeed = MaxSpeedLimiter;
		timeForSpeed = 0.0f;
		timeForMaxSpeed = 0.0f;

		enemyDir = new Vector3(0, 0, FinalSpeed);

		CanIncrementSpeed = false;

		//notificacion para las balas
		bulletMessageBullets = new BulletNotification(NotificationType.OnSpawnBullets, "Enemy", FinalSpeed, BulletDamage, LeftGun.position, RightGun.position);

		destroyMessage = new Vector3Notification(NotificationType.OnEnemyDestroyed, transform.position);


		waterMessage = new Vector3Notification(NotificationType.OnEnemyHitWater, transform.position);
	}

	void OnEnable()
	{
		//al tocar el avion, para aumentar su velocidad
		NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(OnTouchedScreenAccel), NotificationType.OnTouchedScreenAccel);
		NotificationCenter.defaultCenter.addListener(new OnNotificationDelegate(OnSpeedUp), NotificationType.OnSpeedUp);
	}

	void OnDisable()
	{
		NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(OnTouchedScreenAccel), NotificationType.OnTouchedScreenAccel);
		NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(OnSpeedUp), NotificationType.OnSpeedUp);
	}

	// Update is called once per frame
	void Update () 
	{

		//el agua esta en -6, 
		if (transform.position.y < -5.9f && !WaterInstantiated)
		{
			//posicion donde caio al agua
			waterMessage.varVector3 = new Vector3(transform.position.x, -5.99f, transform.position.z);

			NotificationCenter.defaultCenter.postNotification(waterMessage);
			
			WaterInstantiated = true;
		}

		//mover
		transform.Translate(enemyDir * Time.deltaTime);

		if(!dead)
		{
			//darle un efecto de oleada
			transform.rotation = new Quaternion (Mathf.Sin (Time.time * 3f) * Oscillation, transform.rotation.y, transform.rotation.z, transform.rotation.w);
		}

		///////////////////
		// INCREMENTAR VELOCIDAD
		if(touchedScreen)
		{
			//revisar si la velocidad es mayor o igual al MaxSpeedLimiter
			if(Speed >= MaxSpeedLimiter)
				MaxSpeedLimiter = Speed + SpeedIncrement;
			
			//si el tope que puedo tocar es mayor que el tope que tenia antes
			if(MaxSpeedLimiter > MaxSpeed)
			{
				MaxSpeed = MaxSpeedLimiter;
				timeForMaxSpeed = 0.0f;
			}

			//darle un poco de tiempo antes de que llegue a su velocidad maxima
			timeForMaxSpeed += Time.deltaTime;

			if(timeForMaxSpeed < 1.0f)
			{
				EditableTouchSpeed = Mathf.Lerp(FinalSpeed, MaxSpeedLimiter, timeForMaxSpeed);
			}else
			{
				MaxSpeed = EditableTouchSpeed;
			}
		}else
		{
			timeForMaxSpeed = 0.0f;
			EditableTouchSpeed = 0;
		}


		////aumentar la velocidad despues de haber muerto un enemigo
		if(CanIncrementSpeed)
		{
			if(!touchedScreen)
			{
				timeForSpeed += Time.deltaTime;

				if(timeForSpeed < 1.0f)
				{
					EditableSpeed = Mathf.Lerp(Speed, Speed + SpeedIncrement, timeForSpeed);
				}else
				{
					Speed = Speed + SpeedIncrement;
					EditableSpeed = Speed;
					timeForSpeed = 0.0f;
					CanIncrementSpeed = false;
				}
			}else
			{
				EditableSpeed += SpeedIncrement;
				Speed += SpeedIncrement;
				CanIncrementSpeed = false;
			}	
		}

		//la velocidad final del enemigo dependiendo de si toco o no la pantalla
		if(touchedScreen)
		{
			FinalSpeed = EditableTouchSpeed;
		}
		else
		{
			FinalSpeed = EditableSpeed;
		}

		enemyDir = new Vector3(0, 0, FinalSpeed);



		if(player != null)
		{
			Vector3 direction = player.transform.position - transform.position;
			direction.Normalize();
			
			float dotProduct = Vector3.Dot(direction, transform.forward);
			
			//revisar si esta frente al player y está cerca
			//y disparar, cooldown entre disparos, que no se
			//salga del area
			//bullets checa si las balas pueden ser spawneadas
			if(dotProduct > 0.999f)
			{
				if (transform.position.z < 25 && CanShoot && bullets > 0)
				{
					CanShoot = false;
					
					bulletMessageBullets.firstPoint = LeftGun.position;
					bulletMessageBullets.secondPoint = RightGun.position;
					bulletMessageBullets.speed = FinalSpeed;
					
					NotificationCenter.defaultCenter.postNotification(bulletMessageBullets);

					bullets -= 2;

					SetFireParticles(true);
				}
			}
		}

		//no poner directamente false, las particulas son muy cortas
		if(!CanShoot)
		{
			fireCooldownTime += Time.deltaTime;
			
			if(fireCooldownTime > rateOfFire)
			{
				SetFireParticles(false);


				CanShoot = true;
				fireCooldownTime = 0.0f;
			}
		}

	}

	void OnBecameInvisible()
	{
		SetFireParticles(false);

		//para que se siga actualizando
		WaterInstantiated = false;

		CanShoot = true;

		gameObject.SetActive(false);
	}


	public void Destroyed()
	{
		transform.Rotate(Vector3.up, 0.0f, Space.World);
		transform.rigidbody.isKinematic = false;
		transform.rigidbody.useGravity = true;
		transform.rigidbody.AddForceAtPosition(new Vector3(20, -80, 0), transform.position + new Vector3(5, 0, 0));
	}

	public void resetRigidbody()
	{
		transform.rigidbody.isKinematic = true;
	}

	public void ReceiveDamage(float damage)
	{
		hitPoints -= damage;

		if(!dead)
		{
			if(hitPoints <= 0.0f)
			{
				dead = true;
				
				destroyMessage.varVector3 = transform.position;
				NotificationCenter.defaultCenter.postNotification(destroyMessage);
				
				Destroyed();
			}
		}
	}

	//revisar si esta tocando la pantalla
	void OnTouchedScreenAccel(Notification note)
	{
		BoolNotification boolMessage = note as BoolNotification;

		touchedScreen = boolMessage.varBool;
	}

	public bool TouchedScreen
	{
		set{touchedScreen = value;}
	}

	public bool Dead
	{
		set{dead = value;}
	}

	public float HP
	{
		set{hitPoints = value;}
	}

	public int Bullets
	{
		set{bullets = value;}
	}

	//para aumentar el SpeedIncrement, aumenta la velocidad base y mueve los topes
	void OnSpeedUp(Notification note)
	{
		FloatNotification floatMessage = note as FloatNotification;
		SpeedIncrement = floatMessage.varFloat;

		CanIncrementSpeed = true;
	}
}
