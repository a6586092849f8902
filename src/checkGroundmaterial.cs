using UnityEngine;

/// <summary>
/// Plays ground-dependent dust under the two rear wheels and shield effects when the right rear
/// wheel is on tagged shield ground. Only the "2" systems are toggled each frame.
/// </summary>
public class checkGroundmaterial : MonoBehaviour {

	private WheelHit getInfo1;											// stores the hitinfo of wheel 1
	private WheelHit getInfo2;											// stores the hitinfo of wheel 2

	public WheelCollider RR;											// rearright wheel
	public WheelCollider RL;											// rearleft wheel

	public ParticleSystem RRg;											// rearright grass particle
	public ParticleSystem RLg;											// rearleft grass particle
	public ParticleSystem RRs;											// rearright sand particle
	public ParticleSystem RLs;											// rearleft sand particle
	public ParticleSystem RRw;											// rearright water particle
	public ParticleSystem RLw;											// rearleft water particle
	public ParticleSystem RRg2;											// rearright grass particle 2
	public ParticleSystem RLg2;											// rearleft grass particle 2
	public ParticleSystem RRs2;											// rearright sand particle 2
	public ParticleSystem RLs2;											// rearleft sand particle 2
	public ParticleSystem RRw2;											// rearright water particle 2
	public ParticleSystem RLw2;											// rearleft water particle 2

	public ParticleSystem SH1;											// Shield1 particle
	public ParticleSystem SH2;											// Shield2 particle
	public ParticleSystem SH3;											// Shield3 particle
	public ParticleSystem SH4;											// Shield4 particle

	public int particles;												// stores level of particle emission

	void Start () {
		// A missing key returns 0, which counts as the highest setting, so effects run by default.
		particles = PlayerPrefs.GetInt("settings");						// gets level of particle emission
	}

	/// <summary>
	/// Shield and water systems are not reset here, so they keep whatever state they had when
	/// disabled.
	/// </summary>
	void OnEnable() {													// disable emit of particles
		RRg.enableEmission = false;
		RLg.enableEmission = false;
		RRg2.enableEmission = false;
		RLg2.enableEmission = false;
		RRs.enableEmission = false;
		RLs.enableEmission = false;
		RRs2.enableEmission = false;
		RLs2.enableEmission = false;
	}

	void Update () {
		// Any other setting skips the whole check, leaving emission in its last state.
		if(particles == 0)  {											// only emit particles if particle settings is set to high
			RR.GetGroundHit(out getInfo1);								// get information about the ground hit under RR
			RL.GetGroundHit(out getInfo2);								// get information about the ground hit under RL

			// A wheel in the air reports no collider, so its effects keep their last state until
			// it lands.
			if(getInfo1.collider)	{
				if(getInfo1.collider.gameObject.tag == "sand")	{		// sand
					RRs2.enableEmission = true;

					RRg2.enableEmission = false;
					SH1.enableEmission = SH2.enableEmission = SH3.enableEmission = SH4.enableEmission = false;	// off the shield ground


				}	else if(getInfo1.collider.gameObject.tag == "grass")	{			// grass
					RRg2.enableEmission = true;

					RRs2.enableEmission = false;
					SH1.enableEmission = SH2.enableEmission = SH3.enableEmission = SH4.enableEmission = false;	// off the shield ground
				}	else if(getInfo1.collider.gameObject.tag == "water"){			// water, no effect
				} else if(getInfo1.collider.gameObject.tag == "sh1") {									// Shield ground 1
					// Play is only called when stopped, since restarting every frame would reset
					// the system.
					if(!SH1.isPlaying) {							// if particle is not playing
						SH1.Play();									// play it
					}	
						SH1.enableEmission = true;					// enable emission

				} else if(getInfo1.collider.gameObject.tag == "sh2") {									// Shield ground 2
					if(!SH2.isPlaying) {							// if particle is not playing
						SH2.Play();									// play it
					}	
						SH2.enableEmission = true;					// enable emission

				} else if(getInfo1.collider.gameObject.tag == "sh3") {									// Shield ground 3
					if(!SH3.isPlaying) {							// if particle is not playing
						SH3.Play();									// play it
					}	
						SH3.enableEmission = true;					// enable emission

				} else if(getInfo1.collider.gameObject.tag == "sh4") {									// Shield ground 4
					if(!SH4.isPlaying) {							// if particle is not playing
						SH4.Play();									// play it
					}	
						SH4.enableEmission = true;					// enable emission

				} else	{																				// if it's a different ground material, stop the emission
						RRg2.enableEmission = false;
						RRs2.enableEmission = false;
						SH1.enableEmission = false;
						SH2.enableEmission = false;
						SH3.enableEmission = false;
						SH4.enableEmission = false;
				}
			}
																										// check for the rear left wheel
			if(getInfo2.collider)	{
				if(getInfo2.collider.gameObject.tag == "sand")	{
					RLs2.enableEmission = true;

					RLg2.enableEmission = false;
				}	else if(getInfo2.collider.gameObject.tag == "grass")	{
					RLg2.enableEmission = true;

					RLs2.enableEmission = false;
				}	else if(getInfo2.collider.gameObject.tag == "water")	{
				}	else	{
						RLg2.enableEmission = false;
						RLs2.enableEmission = false;
				}
			}
		}
	}
}
