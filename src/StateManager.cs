/*
 * Runs one named State at a time: start enters the named state, draw forwards to it, and update
 * runs it and then asks it for a transition name, exiting it and entering the state with that
 * name. States are found by a linear scan of the added list, and when names repeat, the last one
 * added wins.
 */
using System;
using System.Collections.Generic;


using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;



namespace lolKitty
{
    class StateManager
    {
        State m_currentState;
        List<State> m_states;
        bool m_ready = true;
        public StateManager()
        {
            m_states = new List<State>();
        }

        public void addState(State newState)
        {
            m_states.Add(newState);
        }

        public void start(string stateName)
        {
            foreach (State state in m_states)
            {
                if (state.getName().CompareTo(stateName) == 0)
                {
                    m_currentState = state;
                }
            }
            m_currentState.enter();
        }

        public void draw()
        {
            if (m_currentState != null && m_ready)
                m_currentState.draw();
        }

        public void update(GameTime time)
        {
            if (m_currentState != null)
            {
                m_currentState.update(time);

                string trans = m_currentState.getTransition();

                // A name that matches no state leaves the current state in place, so that state is
                // exited and then entered again.
                if (trans != null)
                {
                    m_currentState.exit();
                    m_ready = false;

                    foreach (State state in m_states)
                    {
                        if (state.getName().CompareTo(trans) == 0)
                        {
                            m_currentState = state;
                        }                   
                    }

                    m_currentState.enter();
                    m_ready = true;


                }
            }

        }
    }
}
