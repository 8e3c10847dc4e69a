/*
 * Animates headphones moving between this object's own mesh and its first child. OnEnable picks
 * the child's target local position and scale from Konstante according to BellyBlendShapeWeight.
 * StavljaSlusalice and SkidaSlusalice set a start state and a delay in kontrolnoVreme. After that
 * delay, Update moves the child toward the target or back to origin and unit scale, then swaps
 * which of the two is visible.
 */
using UnityEngine;

public class SlusaliceVelicinaPozicija : MonoBehaviour 
{
	private bool stavljaSlusalice;
	private bool skidaSlusalice;
	private float kontrolnoVreme;
	private Vector3 krajnjaLokPozicija = new Vector3();
	private Vector3 krajnjaLokRotacija = new Vector3();
	private Vector3 krajnjaLokVelicina = new Vector3();
	private float brzinastavljanja = 5f;
	private float brzinaskidanja = 8f;

	private void OnEnable()
	{
		// Weight below 20 uses set 1, below 40 set 2, below 60 set 3, below 80 set 4, below 90 set
		// 5, and 90 or more set 6. Targets are read only here, so a later weight change applies
		// after the next enable.
		if( Konstante.BellyBlendShapeWeight < 20 )
		{
			krajnjaLokPozicija = Konstante.pozSlusalicaZaVelicinu1;
			krajnjaLokRotacija = Konstante.rotSlusalicaZaVelicinu1;
			krajnjaLokVelicina = Konstante.velSlusalicaZaVelicinu1;
		}
		else if( Konstante.BellyBlendShapeWeight < 40 )
		{
			krajnjaLokPozicija = Konstante.pozSlusalicaZaVelicinu2;
			krajnjaLokRotacija = Konstante.rotSlusalicaZaVelicinu2;
			krajnjaLokVelicina = Konstante.velSlusalicaZaVelicinu2;
		}
		else if( Konstante.BellyBlendShapeWeight < 60 )
		{
			krajnjaLokPozicija = Konstante.pozSlusalicaZaVelicinu3;
			krajnjaLokRotacija = Konstante.rotSlusalicaZaVelicinu3;
			krajnjaLokVelicina = Konstante.velSlusalicaZaVelicinu3;
		}
		else if( Konstante.BellyBlendShapeWeight < 80 )
		{
			krajnjaLokPozicija = Konstante.pozSlusalicaZaVelicinu4;
			krajnjaLokRotacija = Konstante.rotSlusalicaZaVelicinu4;
			krajnjaLokVelicina = Konstante.velSlusalicaZaVelicinu4;
		}
		else if( Konstante.BellyBlendShapeWeight < 90 )
		{
			krajnjaLokPozicija = Konstante.pozSlusalicaZaVelicinu5;
			krajnjaLokRotacija = Konstante.rotSlusalicaZaVelicinu5;
			krajnjaLokVelicina = Konstante.velSlusalicaZaVelicinu5;
		}
		else 
		{
			krajnjaLokPozicija = Konstante.pozSlusalicaZaVelicinu6;
			krajnjaLokRotacija = Konstante.rotSlusalicaZaVelicinu6;
			krajnjaLokVelicina = Konstante.velSlusalicaZaVelicinu6;
		}
	}

	public void StavljaSlusalice()
	{
		transform.GetComponent<MeshRenderer>().enabled = true;
		transform.GetChild(0).localPosition = new Vector3(0,0,0);
		transform.GetChild(0).localScale = new Vector3(1,1,1);
		transform.GetChild(0).gameObject.SetActive(false);
		// Putting on starts with the child hidden at origin and unit scale; movement begins one
		// second later.
		kontrolnoVreme = Time.time + 1;
		// Clearing skidaSlusalice matters only for clarity of state, since Update checks
		// stavljaSlusalice first anyway.
		skidaSlusalice = false;
		stavljaSlusalice = true;
	}

	public void SkidaSlusalice()
	{
		transform.GetComponent<MeshRenderer>().enabled = false;
		transform.GetChild(0).localPosition = krajnjaLokPozicija;
		transform.GetChild(0).localScale = krajnjaLokVelicina;
		transform.GetChild(0).gameObject.SetActive(true);
		// stavljaSlusalice is not cleared here. If a put-on is still running, Update's first
		// branch snaps it to the target before the removal branch can run.
		kontrolnoVreme = Time.time + 0.9f;
		skidaSlusalice = true;
	}

	private void Update()
	{
		if(kontrolnoVreme < Time.time)
		{
			if(stavljaSlusalice)
			{
				// On the first frame after the delay, the own mesh hides and the child appears at
				// origin and unit scale.
				if(!transform.GetChild(0).gameObject.activeInHierarchy)
				{
					transform.GetComponent<MeshRenderer>().enabled = false;
					transform.GetChild(0).localPosition = new Vector3(0,0,0);
					transform.GetChild(0).localScale = new Vector3(1,1,1);
					transform.GetChild(0).gameObject.SetActive(true);
				}
				else
				{
					// Only the scale distance ends the move. Position and scale each step toward
					// their targets at 5 units per second, then snap exactly once scale is within
					// 0.01.
					if(Vector3.Magnitude(transform.GetChild(0).localScale - krajnjaLokVelicina) > 0.01f)
					{
						transform.GetChild(0).localPosition = Vector3.MoveTowards(transform.GetChild(0).localPosition, krajnjaLokPozicija, Time.deltaTime * brzinastavljanja);	
						transform.GetChild(0).localScale = Vector3.MoveTowards(transform.GetChild(0).localScale, krajnjaLokVelicina, Time.deltaTime * brzinastavljanja);
					
					}
					else 
					{
						transform.GetChild(0).localPosition = krajnjaLokPozicija;
						transform.GetChild(0).localScale = krajnjaLokVelicina;
						stavljaSlusalice = false;
					}
				}
			}
			else if(skidaSlusalice)
			{
				// Removal runs at 8 units per second back to zero position and unit scale. When
				// done it hides the child and shows the own mesh again.
				if(Vector3.Magnitude(transform.GetChild(0).localScale - new Vector3(1,1,1)) > 0.01f)
				{
					transform.GetChild(0).localPosition = Vector3.MoveTowards(transform.GetChild(0).localPosition, Vector3.zero, Time.deltaTime * brzinaskidanja);	
					transform.GetChild(0).localScale = Vector3.MoveTowards(transform.GetChild(0).localScale, Vector3.one, Time.deltaTime * brzinaskidanja);
					
				}
				else 
				{
					transform.GetChild(0).localPosition = Vector3.zero;
					transform.GetChild(0).localScale = Vector3.one;
					transform.GetChild(0).gameObject.SetActive(false);
					transform.GetComponent<MeshRenderer>().enabled = true;
					skidaSlusalice = false;
				}
			}

		}
	}




}
