/*
 * Tracks which Characters, other than the assigned Worm, are inside this object's trigger, adding
 * them on enter and removing them on exit. It exposes them as a read-only view.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections.ObjectModel;

public class WormTerritory : MonoBehaviour {
    private Worm m_Worm;
    private List<Character> m_intruders;
    private ReadOnlyCollection<Character> m_readonlyIntruders;

    private void Start() {
        m_intruders = new List<Character>();
        // The wrapper is a live view over the list, so readers see each later add and remove
        // without copying.
        m_readonlyIntruders = new ReadOnlyCollection<Character>( m_intruders );
    }

    private void OnTriggerEnter( Collider a_other ) {
        Character character = a_other.GetComponent<Character>();
        if ( character != null && character != m_Worm ) {
            m_intruders.Add( character );
        }
    }

    private void OnTriggerExit( Collider a_other ) {
        Character character = a_other.GetComponent<Character>();
        if ( character != null && character != m_Worm ) {
            m_intruders.Remove( character );
        }
    }

    public Worm Worm {
        get {
            return m_Worm;
        }

        set {
            m_Worm = value;
        }
    }

    public ReadOnlyCollection<Character> Intruders {
        get {
            return m_readonlyIntruders;
        }
    }
}
