/*
 * Shows a ring of projectile markers orbiting the player, one per cast that full mana allows, and
 * hides the ones that current mana cannot pay for. Start builds the ring from the root Player's
 * equipped spell. Update calls Start until a spell is equipped, then spins the ring and sets each
 * marker's visibility every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ammo : MonoBehaviour {
    public float m_radius = 1.5f;
    public GameObject m_ammoObject;

    private Player m_player;
    private List<GameObject> m_allProjectiles;

    private int m_numProjectiles;
    private int m_curProjectiles;
    private bool m_created;

    void Start() {
        m_player = transform.root.GetComponent<Player>();
        m_allProjectiles = new List<GameObject>();
        if ( m_player.EquippedSpell == null ) {
            return;
        }
        m_created = true;

        // The ring size is fixed here; for example, max mana 100 and cost 25 give 4 markers,
        // placed 90 degrees apart.
        m_numProjectiles = m_player.GetTotalMaxMana() / m_player.EquippedSpell.ManaCost;
        m_curProjectiles = m_numProjectiles;

        //create ammo
        for ( int i = 0; i < m_numProjectiles; i++ ) {
            GameObject ammo = Instantiate( m_ammoObject, transform.position, transform.rotation ) as GameObject;
            ammo.transform.parent = transform;
            ammo.transform.localRotation = Quaternion.Euler( Vector3.forward * ( i * ( 360f / m_numProjectiles ) ) );
            ammo.transform.Translate( Vector3.right * m_radius, Space.Self );
            m_allProjectiles.Add( ammo );
        }
    }

    void Update() {
        if ( m_player.EquippedSpell != null ) {
            if ( !m_created ) {
                Start();
            }
            // For example, 60 current mana at cost 25 gives 2, so markers 0 and 1 show and markers
            // 2 and 3 hide.
            m_curProjectiles = (int)m_player.CurrentMana / m_player.EquippedSpell.ManaCost;

            for ( int i = 0; i < m_numProjectiles; i++ ) {
                if ( i >= m_curProjectiles ) {
                    m_allProjectiles[i].renderer.enabled = false;
                } else {
                    m_allProjectiles[i].renderer.enabled = true;
                }

                // Moving each marker back to the centre before turning and pushing it out again
                // keeps it on the circle.
                m_allProjectiles[i].transform.localPosition = Vector3.zero;
                m_allProjectiles[i].transform.Rotate( Vector3.forward, 100f * Time.deltaTime, Space.Self );
                m_allProjectiles[i].transform.Translate( Vector3.right * m_radius, Space.Self );
            }
        }
    }
}
