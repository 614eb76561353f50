/*
 * A vertical text menu driven by the game's input register, plus a Rumble record holding a timer
 * and two amounts. MenuTool keeps items, attached objects and enabled flags in three parallel
 * lists that addItem and clear keep the same length. Each update call moves a cursor that skips
 * disabled items and returns a result code. render draws the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
	class MenuTool
	{
		int m_currentIndex;
		Game1 m_game;
		Vector2 m_topPos;
		bool m_center;
		float m_movement;
		List<String> m_items=new List<String>();
		List<Object> m_objects = new List<Object>();
		List<bool> m_enabled = new List<bool>();

		bool m_prePlayerSelect;
		public MenuTool(Game1 game, Vector2 topPos, bool center, bool prePlayerSelect)
		{
			m_prePlayerSelect = prePlayerSelect;
			m_game = game;
			m_currentIndex = 0;
			m_center = center;
			m_topPos = topPos;
		}
		public void clear()
		{
			m_currentIndex = 0;
			m_items.Clear();
			m_objects.Clear();
			m_enabled.Clear();
		}
		public void addItem(String item,Object o,bool enabled)
		{
			m_items.Add(item);
			m_objects.Add(o);
			m_enabled.Add(enabled);
		}
		public void reset()
		{
			m_currentIndex = 0;
			m_movement = 0;
		}

		public int getIndex()
		{
			return m_currentIndex;
		}
		public void setPosition(int index)
		{
			m_currentIndex = index;
		}
		public Object getObject()
		{
			return m_objects[m_currentIndex];
		}
		public void changeText(int index, String s)
		{
			m_items[index] = s;
		}
		public void setEnabled(int index, bool enabled)
		{
			m_enabled[index] = enabled;
		}
		public void searchForNextEnabled(int dir)
		{
			// Walks from the cursor in steps of dir until it reaches an enabled item, clamping at
			// either end. If none is found after Count steps, it sets the cursor to 0. For
			// example, with enabled [no, yes, no], cursor 2 and dir 1, it clamps to 2, which is
			// still disabled, so it recurses with -1 and stops at 1.
			int searchTimeout = m_enabled.Count;
			while (true)
			{
				if (searchTimeout == 0)
				{
					m_currentIndex = 0;
					return;
				}
				if (m_currentIndex < 0)
				{
					m_currentIndex = 0;
					break;
				}
				if (m_currentIndex >= m_enabled.Count)
				{
					m_currentIndex = m_enabled.Count-1;
					break;
				}
				if (m_enabled[m_currentIndex])
				{
					break;
				}
				m_currentIndex+=dir;
				searchTimeout--;
			}
			if(!m_enabled[m_currentIndex])
			{
				searchForNextEnabled(dir * -1);
			}
		}
		/// <summary>
		/// Returns -1 for no action, -2 when B is pressed, or the cursor index when A is pressed on
		/// an enabled item. A wins if both are pressed.
		/// </summary>
		public int update(double dt)
		{
			int ret = -1;
			searchForNextEnabled(1);
			float oldMove = m_movement;
			bool buttonA = false;
			InputState input = m_game.inputRegister;

			// Stick input builds up over calls. A stick Y of -1 at dt = 1/60 adds about 0.27, so
			// the cursor steps on the fourth call. Each D-pad press adds or removes a whole step.
			m_movement -= input.leftStickDir().Y * (float)dt * 16;
			buttonA	|= input.isPressed(Buttons.A);

			if (input.isPressed(Buttons.B))
			{
				ret = -2;//back
			}

			if (input.isPressed(Buttons.DPadDown)){m_movement += 1;}
			if (input.isPressed(Buttons.DPadUp)){m_movement -= 1;}

			// Taken after the initial search, so moving the cursor off a disabled item plays no
			// sound.
			int prevIndex = m_currentIndex;
			// An unchanged value means there was no input this call, so any partial build-up is
			// dropped.
			if (oldMove == m_movement)
			{
				m_movement = 0;
			}
			if (m_movement >= 1)
			{
				m_movement = 0;
				m_currentIndex++;
				searchForNextEnabled(1);
			}
			if (m_movement <= -1)
			{
				m_movement = 0;
				m_currentIndex--;
				searchForNextEnabled(-1);
			}
			if(m_currentIndex<0)
				m_currentIndex=0;
			if(m_currentIndex>=m_items.Count)
				m_currentIndex=m_items.Count-1;
			if (m_currentIndex > prevIndex)
				m_game.audioManager.playAndDispose("menu_down");
			if (m_currentIndex < prevIndex)
				m_game.audioManager.playAndDispose("menu_up");
				
				
			if (buttonA && m_enabled[m_currentIndex])
			{
				m_game.audioManager.playAndDispose("menu_select");
				ret = m_currentIndex;
			}
			return ret;
		}
		public void render()
		{
			render(255);
		}
		public void render(byte alpha)
		{
			m_game.guiSpriteBatch.Begin();

			for (int i = 0; i < m_items.Count; i++)
			{
				// Rows are white by default, orange for the cursor row, and grey when disabled,
				// whatever the cursor. Rows sit 30 pixels apart, and centred mode shifts each row
				// left by half its measured width.
				Color c = new Color(255, 255, 255, (int)alpha);
				if(m_enabled[i])
				{
					if (m_currentIndex == i)
					{
						c = new Color(255, 143, 56, (int)alpha);
					}
				}
				else
				{
					c = new Color(128,128,128,(int)alpha);
				}
				SpriteFont font = m_game.fontRegister["main"];
				Vector2 size = font.MeasureString(m_items[i]);
				if (m_center)
				{
					m_game.guiSpriteBatch.DrawString(font,
					m_items[i], m_topPos + new Vector2(-size.X / 2, i * 30), c);
				}
				else
				{
					m_game.guiSpriteBatch.DrawString(font,
					m_items[i], m_topPos + new Vector2(0, i * 30), c);
				}
			}
			m_game.guiSpriteBatch.End();
		}
	}
}
namespace lolKitty
{
	class Rumble
	{
		public float m_timer;
		public float m_amt;
		public float m_lowAmt;
		public Rumble(float timer, float amt, float lowAmt)
		{
			m_timer = timer;
			m_amt = amt;
			m_lowAmt = lowAmt;
		}
	}
}
