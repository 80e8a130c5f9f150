using UnityEngine;

/// <summary>
/// Computer opponent: chases the ball, tackles the holder, dribbles to a random point and shoots
/// toward x = 19.
/// </summary>
public class Player2Controller : MonoBehaviour 
{
	//AnimalController Bilgileri Geldi
	public GameObject Player1Character;
	public GameObject Player2Character;
	public GameObject Ball;
	//Yapay Zeka--------------------------------------------------------------------------
	//Player Ozellikleri
	private float PlayerSpeed,PlayerShoot;
	//Objelerin Mesafelerini hesaplar
	private float Player2toBallDistance,Player1toPlayer2Distance;
	//Geerkli
	public Vector3 movement;
	//Animasyon 
	private Animator Player1Animator,Player2Animator;
	//Toplama Gideriken Gecen Zaman
	private float SutTimer;
	private float DusmeTimer;
	private float gravity = 20f;
	//Gecici Pozisyon
	public Vector3 BallPoz;
	//Random Noktalar
	public Vector3 RastgeleNokta1;
	public Vector3 RastgeleNokta2;
	public Vector3 RastgeleAralık;
	//Random Nokta Ayarlanacak
	public bool TopaKos,Kayma,RastgeleNoktaOlustur,ToplaNoktayaKos,ToplaGeriKos,NoktadanSutAt,ShootTrigger,YereDus;
	public GameObject Rast;
	//Gol olunduğunda gol çizgisine gidecek player
	private bool Player1Goal,Player2Goal;
	//Player Kaydi
	public float KaymaTimer;
	private float PlayerEnterTimer;
	private bool PlayerEnter;
	public float RastgelexYedek;



	public AudioClip Kick;
	private AudioSource Asorc;

	//Animallar turlarken gerekli parametleriri alacak
	void Start () 
	{
		Player1Character = GameObject.Find("GameControl").GetComponent<GameControl>().Player1Character;
		Player2Character = GameObject.Find("GameControl").GetComponent<GameControl>().Player2Character;

		Ball = GameObject.Find("Ball");

		Player1Animator = Player1Character.GetComponent<Animator>();
		Player2Animator = Player2Character.GetComponent<Animator>();

		// Scaled from PlayerPower: for example, a speed of 14 gives 2 units per second and a shoot
		// of 2 gives a force of 1800.
		PlayerSpeed = Player2Character.GetComponent<PlayerPower>().PlayerSpeed/7;
		PlayerShoot = Player2Character.GetComponent<PlayerPower>().PlayerShoot*900;

		KaymaTimer = 1;
		SutTimer = 0.3f;
		DusmeTimer = 2;
		PlayerEnterTimer = 0.5f;

		//Player 2 Ayarlamaları----------------------
		Player2Character.transform.Rotate(0,90,0);
		//-------------------------
		Asorc = GetComponent<AudioSource>();

	}
	
	// Update is called once per frame
	void Update () 
	{
		//Golle Ki Player Selection
		Player1Goal = GameObject.Find("Ball").GetComponent<Ball>().Team1Goal;
		Player2Goal = GameObject.Find("Ball").GetComponent<Ball>().Team2Goal;
		//Oyun Eğer Devam Ediyor İse Aşağıdaki Kodlar Çalışacak
		if(GameObject.Find("GameControl").GetComponent<GameControl>().MatchStart == true)
		{
			//Haraket etmemesini sağlıyacak
			BallPoz = new Vector3(Ball.transform.position.x,0,Ball.transform.position.z);
			//Mesafeler------------
			Player2toBallDistance = Vector3.Distance(Player2Character.transform.position,Ball.transform.position);
			Player1toPlayer2Distance = Vector3.Distance(Player1Character.transform.position,Player2Character.transform.position);
			//----------------------
		
			//TopA Sahip Olan Kişi Bulunuyor
			if(Ball.transform.parent == Player1Character.transform)
			{
				if(YereDus == false && Player1Character.GetComponentInParent<PlayerController>().tackleif == false )
				{
					//Player1'Ä Çok Yaklaşınca Kayacak
					TopaKos = true;
					//Kayma Player1'in Yakinlıgına Göre Ayarlanıcak
					if(Player1toPlayer2Distance < 2)
					{
						Kayma = true;
					}
				}
			}
			else if(Ball.transform.parent == Player2Character.transform)
			{
				//Toptan Uzaklaşıyor... ToplaNoktayaKos True olacak ve rastgele bir noktaya koşacak
				TopaKos = false;
				ToplaNoktayaKos = true;
				ToplaGeriKos = false;
				//Rastgele Noktaya ToplaNoktayaKos True İse
				if(ShootTrigger == true)
				{
					ToplaNoktayaKos = false;
					//Rastgele bir noktaya atıyor
					Quaternion rot = Quaternion.LookRotation(RastgeleNokta2 - Player2Character.transform.position);
					Player2Character.transform.rotation = Quaternion.Slerp(Player2Character.transform.rotation, rot,20*Time.deltaTime);
					//Sutu Atıyor
					Player2Animator.SetBool("Shoott",true);
					//Noktadanşut At True Olunca HaraketideDurduracak
					NoktadanSutAt = true;
				}
			}
			else
			{
				if(YereDus == false && Player2Goal == false && Player1Goal == false)
				{
					//Topu kazandırmak için " " bir uzaklık gerekiyor bunu ball ile mesafesini kontrol eederken aldık
					TopaKos = true;
					//Eger Mesafe ayarlanan mesafeden az ise topun parenti player2 olacak ve tuttuğu transform a konacak
					if(Player2toBallDistance < 1.35f)
					{
						Ball.transform.parent = Player2Character.transform;
						Ball.transform.position = GameObject.Find("GameControl").GetComponent<GameControl>().BallEmpty2.transform.position;
						Ball.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
					}
					
				}
			}
			//GOL olur ise golcüyü kendi alanına sokuyor
			if(Player1Goal == true)
			{
				Player2Animator.SetFloat("PlayerSpeed",0);
				Player2Animator.SetBool("Defeat",true);
				TopaKos = false;
			}
			if(Player2Goal == true)
			{
				Player2Animator.SetFloat("PlayerSpeed",0);
				Player2Animator.SetBool("Goal",true);


				TopaKos = false;
			}
			//Nokta olusturma------------------------
			if(RastgeleNoktaOlustur == true)
			{
				RastgeleNokta1 = new Vector3 (Random.Range(3,10),0,Random.Range(-8,8));
				RastgelexYedek = RastgeleNokta1.x;
				// The shot target is at x = 19 with z between -3.5 and 3.5.
				RastgeleNokta2 = new Vector3 (19,0,Random.Range(-3.5f,3.5f));
			}
			//Rastgele nokta belirleme-----------------
			if(ToplaNoktayaKos == true)
			{
				// This stops new points being drawn, so the dribble target stays fixed while the
				// ball is carried.
				RastgeleNoktaOlustur = false;
				//Rastgele Noktaya ToplaNoktayaKos True İse
				Rast.transform.position = new Vector3(RastgeleNokta1.x,-2,RastgeleNokta1.z);
				//Bu Noktaya Koşuyor
				Ball.transform.Rotate(Player2Character.transform.position.x,Player2Character.transform.position.y,10);

				Vector3 speedVector3 = RastgeleNokta1 - transform.position;
				speedVector3.y = 0;
				movement = speedVector3.normalized * PlayerSpeed * Time.deltaTime;
				movement.y -= gravity*Time.deltaTime;
				GetComponent<CharacterController>().Move(movement);
				//Dönüyor
				Quaternion rot = Quaternion.LookRotation(RastgeleNokta1 - Player2Character.transform.position);
				// Zeroing x and z keeps the turn mostly upright, but the quaternion is left
				// unnormalized.
				rot.x=0;
				rot.z=0;
				Player2Character.transform.localRotation = Quaternion.Slerp(Player2Character.transform.localRotation, rot,12*Time.deltaTime);

			}
			//Noktadan Aşut----------------------
			if(NoktadanSutAt == true)
			{
				//Timer Cal..
				SutTimer -= Time.deltaTime;
				//Eğer Timer Sıfırın altına inmiş ise topa VURUR SERBESTÇE YALAŞıRSIN ARTIK HOŞÇAKAL 
				if(SutTimer < 0)
				{
					Asorc.PlayOneShot(Kick);
					
					Ball.transform.parent = null;
					Ball.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
					// The small upward part of 0.15 lifts the ball a little, and the shot follows
					// the facing direction, not the target.
					Ball.GetComponent<Rigidbody>().AddForce(new Vector3(Player2Character.transform.forward.x,0.15f,Player2Character.transform.forward.z)*PlayerShoot);
					//Animasyonu Kapatma
					Player2Animator.SetBool("Shoott",false);
					//Haraket Bitti
					NoktadanSutAt = false;
					SutTimer = 0.3f;
					ShootTrigger = false;
				}
			}
			//Kayma--------------------------------
			if(Kayma == true)
			{
				TopaKos = false;
				KaymaTimer -= Time.deltaTime;
				Player2Animator.SetBool("Tackle",true);
				// The ball is taken from player 1 in the second half of the one-second tackle,
				// then the tackle ends at 0.
				if(KaymaTimer < 0.5f)
				{
					if(Ball.transform.parent == Player1Character.transform)
					{
						Ball.transform.parent = Player2Character.transform;
						Ball.transform.position = GameObject.Find("GameControl").GetComponent<GameControl>().BallEmpty2.transform.position;
						Ball.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
					}
					//Timer 0'a Inince Kaymayı Bitiriyor
					if(KaymaTimer < 0)
					{
						KaymaTimer = 1;
						Player2Animator.SetBool("Tackle",false);	
						Kayma = false;
					}
				}
			}
			//KOŞMA-----------------------------
			//Player Topu Gördüğü gibi koşmaya başlıyacak
			if(TopaKos == true)
			{
				Player2Character.GetComponent<Animator>().SetBool("Goal",false);
				Player2Character.GetComponent<Animator>().SetBool("Defeat",false);
				Player2Animator.SetFloat("PlayerSpeed",1);
				//Nokta Oluyutur False - Rastgele Nokta Koşma Baslatilacak Eğer TopaKos Olursa
				RastgeleNoktaOlustur = true;

				Vector3 speedVector3 = BallPoz - transform.position;
				speedVector3.y = 0;
				movement = speedVector3.normalized * PlayerSpeed * Time.deltaTime;
				movement.y -= gravity*Time.deltaTime;
				//Top ile arasinda fark varsa topa koşarak gideacak
				if(movement.magnitude > speedVector3.magnitude)
				{
					movement = speedVector3;
				}
				GetComponent<CharacterController>().Move(movement);
				//Dönüyor
				Quaternion rot = Quaternion.LookRotation(BallPoz - Player2Character.transform.position);
				rot.x=0;
				rot.z=0;
				Player2Character.transform.localRotation = Quaternion.Slerp(Player2Character.transform.localRotation, rot,12*Time.deltaTime);
				
			}
			//Düşme-----------------------
			if(YereDus == true)
			{
				movement = Vector3.zero;
				DusmeTimer -= Time.deltaTime;
				Player2Animator.SetBool("Fall",true);
				ToplaNoktayaKos = false;
				TopaKos = false;
				if(DusmeTimer < 0)
				{
					
					Player2Animator.SetBool("Fall",false);
					DusmeTimer = 2;
					YereDus = false;
				}
			}
			//Oyuncuya Sert Kayma---------------
			if(PlayerEnter == true)
			{
				PlayerEnterTimer -= Time.deltaTime;
				// For 0.5 seconds the target x is moved 10 units back; RastgelexYedek restores the
				// original x afterward.
				RastgeleNokta1.x = transform.position.x - 10;
				if(PlayerEnterTimer < 0)
				{
					PlayerEnterTimer = 0.5f;
					RastgeleNokta1.x = RastgelexYedek;
					PlayerEnter = false;
				}
			}
		}
		
	}
	void OnTriggerEnter(Collider Player)
	{
		//Player 1 ile 4.5f mesafeye gelirse ve top player2 transformundaysa ve playerEnter false ise kayma yapacak
		if(Player.GetComponent<Collider>().tag == "Player")
		{
			// This evasion only happens while carrying the ball and within 4.5 units of player 1,
			// using last frame's distance.
			if(Ball.transform.parent == Player2Character.transform && PlayerEnter == false && Player1toPlayer2Distance < 4.5f)
			{
				//Karşı Tarafa Koşturuyor Oyuncuyuda --- Kayar
				PlayerEnter = true;
				// The runner is sent to the opposite side of the pitch in z.
				if(transform.position.z>0)
				{
					RastgeleNokta1.z = Random.Range(-8,-4);
				}
				else
				{	
					RastgeleNokta1.z = Random.Range(4,8);
				}
			}
		}
	}
	void OnTriggerStay(Collider col)
	{
		//ŞuuuutTriggerı
		if(col.GetComponent<Collider>().tag == "RandomGameObject")
		{
            if(Ball.transform.parent == Player2Character.transform)
            {
				ShootTrigger = true;
		    }
			
		}

	}
	
}
