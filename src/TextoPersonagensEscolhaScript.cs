/*
 * Fills the character-selection menu with text in the language stored in "Lingua": 0 gives English
 * and 1 gives Portuguese. Any other value leaves the texts as they were. Trocatexto sets the three
 * pack price labels, then reads the selected character index from MenuScript and the saved
 * "perComprado"+index flag. A flag of 0 shows a coin price and 1 shows a description. It also sets
 * four stat sliders for that character. TrocaTextoPainelYesOurNo picks the confirmation text for
 * cloud saving or loading from MenuScript's two flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextoPersonagensEscolhaScript : MonoBehaviour {

	/// <summary>
	/// Confirmation panel text, rewritten by TrocaTextoPainelYesOurNo.
	/// </summary>
	public Text textPainelYesOurNo;

	public Text textoPersonagem;
	/// <summary>
	/// Stat bars set to levels 0, 1 or 2 for each character.
	/// </summary>
	public Slider moeda;
	public Slider speed;
	public Slider atack;
	public Slider vida;

	/// <summary>
	/// Price labels for three packs; the amounts differ by language as well as by currency sign.
	/// </summary>
	public Text pack1;
	public Text pack2;
	public Text pack3;

	public Sprite pack1_Br;
	public Sprite pack1_En;
	public Sprite pack2_Br;
	public Sprite pack2_En;
	public Sprite pack3_Br;
	public Sprite pack3_En;

	void Start () {
		
	}
	
	/// <summary>
	/// When neither flag is set the panel keeps its old text.
	/// </summary>
	public void TrocaTextoPainelYesOurNo()
	{
		if (Camera.main.GetComponent<MenuScript> ().salvarDadosNaNuvem) {
			if (PlayerPrefs.GetInt ("Lingua") == 0) {
				textPainelYesOurNo.text = "YOU WILL REPLACE EXISTING DATA IN THE CLOUD. DO YOU WISH TO CONTINUE?";
			}else

				if (PlayerPrefs.GetInt ("Lingua") == 1) {
				textPainelYesOurNo.text = "VOCÊ IRÁ SUBSTITUIR OS DADOS JÁ EXISTENTES NA NUVEM. DESEJA CONTINUAR?";
			}
		}

		// Checked after the save case, so if both flags are true the load message is the one left
		// showing.
		if (Camera.main.GetComponent<MenuScript> ().carregarDadosDaNuvem) {
			if (PlayerPrefs.GetInt("Lingua")==0) {
				textPainelYesOurNo.text = "YOU WILL REPLACE EXISTING DATA ON THE DEVICE. DO YOU WISH TO CONTINUE?";
			}else

				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textPainelYesOurNo.text = "VOCÊ IRÁ SUBSTITUIR OS DADOS JÁ EXISTENTES NO DISPOSITIVO. DESEJA CONTINUAR?";
				}
		}
	}


	public void Trocatexto()
	{	
		// Lingua 0 shows dollar prices 0.99/1.99/2.99, and 1 shows real prices 0.99/2.99/4.99.
		if (PlayerPrefs.GetInt("Lingua")==0) {
			pack1.text = "$ 0.99";
			pack2.text = "$ 1.99";
			pack3.text = "$ 2.99";
		}else if (PlayerPrefs.GetInt("Lingua")==1) {
			pack1.text = "R$ 0.99";
			pack2.text = "R$ 2.99";
			pack3.text = "R$ 4.99";
		}

		// Each character block below is a separate if on the same index, and an index not listed
		// leaves the texts unchanged. Index 0 has no purchase check and always gets its
		// description and four zero sliders.
		if (Camera.main.GetComponent<MenuScript> ().GetSelecaoPer () == 0) {
			if (PlayerPrefs.GetInt ("Lingua") == 0) {
				textoPersonagem.text = "I ALWAYS WANTED TO BE A GLADIATOR, BUT I WAS A SPECTATOR. WEAK, SLOW AND CLUELESS.";
			}else

			if (PlayerPrefs.GetInt ("Lingua") == 1) {
				textoPersonagem.text = "SEMPRE QUIS SER UM GLADIADOR, MAS ERA APENAS ESPECTADOR. FRACO, LENTO E SEM NOÇÃO.";
			}
			moeda.value = 0;
			speed.value = 0;
			atack.value = 0;
			vida.value = 0;
		}

		// The key "perComprado"+1 becomes "perComprado1", the same format PontosScript uses when
		// it saves purchases.
		if (Camera.main.GetComponent<MenuScript> ().GetSelecaoPer () == 1) {
			
			// Flag 0 means not bought yet, so the cost in coins replaces the description.
			if(PlayerPrefs.GetInt("perComprado"+1)==0){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "NEED 500 COINS TO BUY.";
				}else
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "PRECISA DE 500 MOEDAS PARA COMPRAR.";
				}
			}

            // Flag values other than 0 and 1 leave the previous character's text in place, while
            // the sliders are still updated.
            if(PlayerPrefs.GetInt("perComprado" + 1) == 1) {
                if (PlayerPrefs.GetInt("Lingua") == 0) {
                    textoPersonagem.text = "VISIBLY SLOW. HAVE NOT YOU SEEN HIM IN A FIGHTING GAME?";
                } else
                if (PlayerPrefs.GetInt("Lingua") == 1) {
                    textoPersonagem.text = "VISIVELMENTE LENTO. JÁ NÃO O VIU EM ALGUM JOGO DE LUTA?";
                }
            }
			// Character 1 has only the coin stat raised.
			moeda.value = 1;
			speed.value = 0;
			atack.value = 0;
			vida.value = 0;
		}

		// Character 2 costs 1000 coins and raises speed.
		if (Camera.main.GetComponent<MenuScript> ().GetSelecaoPer () == 2) {
			
			if(PlayerPrefs.GetInt("perComprado"+2)==0){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "NEED 1000 COINS TO BUY.";
				}else
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "PRECISA DE 1000 MOEDAS PARA COMPRAR.";
				}
			}

			if(PlayerPrefs.GetInt("perComprado"+2)==1){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "BAD FACE, BUT GOOD-HEARTED. DO NOT TEST HER, OR SHE'LL KICK YOU! TRY TO GET HER ON THE RUN!";
				}else
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "CARA DE MENINA MÁ, MAS COM BOM CORAÇÃO. NÃO A TESTE OU VOCÊ SERÁ CHUTADO. TENTE BUSCÁ-LA NA CORRIDA!";
				}
			}
			moeda.value = 0;
			speed.value = 1;
			atack.value = 0;
			vida.value = 0;
		}

		// Character 3 costs 2000 coins and raises attack.
		if (Camera.main.GetComponent<MenuScript> ().GetSelecaoPer () == 3) {
			if(PlayerPrefs.GetInt("perComprado"+3)==0){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "NEED 2000 COINS TO BUY.";
				}else
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "PRECISA DE 2000 MOEDAS PARA COMPRAR.";
				}
			}
			if(PlayerPrefs.GetInt("perComprado"+3)==1){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "ABLE TO USE TWO SWORDS AND, PERHAPS, TWO ATTACKS. MAYBE REMEMBER AN OLD JAPANESE HERO.";
				}else
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "PODE USAR DUAS ESPADAS E, QUEM SABE, DOIS ATAQUES. TALVEZ LEMBRE UM ANTIGO HERÓI JAPONÊS.";
				}
			}
			moeda.value = 0;
			speed.value = 0;
			atack.value = 1;
			vida.value = 0;
		}

		// Character 4 costs 4000... no: costs 3000 coins and raises both speed and attack to 1.
		if (Camera.main.GetComponent<MenuScript> ().GetSelecaoPer () == 4) {
			if(PlayerPrefs.GetInt("perComprado"+4)==0){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "NEED 3000 COINS TO BUY.";
				}else
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "PRECISA DE 3000 MOEDAS PARA COMPRAR.";
				}
			}
			if(PlayerPrefs.GetInt("perComprado"+4)==1){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "SAMURAI? BUT WITHOUT ARMOR? THE GOOD SIDE IS THAT IT SPEEDS UP.";
				}else
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "SAMURAI? MAS SEM ARMADURA? O LADO BOM É QUE AUMENTA A VELOCIDADE.";
				}
			}
			moeda.value = 0;
			speed.value = 1;
			atack.value = 1;
			vida.value = 0;
		}

		// Character 5 has no price text, so when its flag is 0 the label keeps whatever it showed
		// before.
		if (Camera.main.GetComponent<MenuScript> ().GetSelecaoPer () == 5) {
			if(PlayerPrefs.GetInt("perComprado"+5)==1){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "DAMN NERD WITH BLUE HAIR. ITS ORIGIN IS MYSTERIOUS! OR NOT! FIND ANSWERS AT WWW.BLUEHAIRGAMES.EXAMPLE";
				}else
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "NERD MALDITO DE CABELO AZUL. SUA ORIGEM É MISTERIOSA! OU NÃO! ACHE RESPOSTAS EM WWW.BLUEHAIRGAMES.EXAMPLE";
				}
			}
			// All four bars stay at zero for this character.
			moeda.value = 0;
			speed.value = 0;
			atack.value = 0;
			vida.value = 0;
		}

		// Index 7 is handled before 6. Each block tests a different index, so the order does not
		// change the result.
		if (Camera.main.GetComponent<MenuScript> ().GetSelecaoPer () == 7) {
			if(PlayerPrefs.GetInt("perComprado"+7)==0){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "NEED 1500 COINS TO BUY.";
				}else
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "PRECISA DE 1500 MOEDAS PARA COMPRAR.";
				}
			}
			if(PlayerPrefs.GetInt("perComprado"+7)==1){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "FAST BRAZILIAN FIGHTER. ALWAYS WELL REWARDED FOR HER FIGHTING SKILLS.";
				}else
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "RÁPIDA CAPOEIRISTA. SEMPRE BEM RECOMPENSADA POR SUAS HABILIDADES DE LUTA.";
				}
			}
			moeda.value = 1;
			speed.value = 1;
			atack.value = 0;
			vida.value = 0;
		}

		// Like index 5, character 6 only shows text when its flag is 1.
		if (Camera.main.GetComponent<MenuScript> ().GetSelecaoPer () == 6) {
			if(PlayerPrefs.GetInt("perComprado"+6)==1){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "GREAT SUPPORTER OF THE GAME. KNOWN FOR CONSTRUCT(2) ENGINES.";
				}else
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "GRANDE APOIADOR DO JOGO. CONHECIDO POR CONSTRUIR(2) ENGINES.";
				}
			}
			moeda.value = 0;
			speed.value = 0;
			atack.value = 0;
			vida.value = 0;
		}

		// Character 8 costs 2000 coins and gets speed level 2, the highest value used here.
		if (Camera.main.GetComponent<MenuScript> ().GetSelecaoPer () == 8) {
			if(PlayerPrefs.GetInt("perComprado"+8)==0){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "NEED 2000 COINS TO BUY.";
				}else
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "PRECISA DE 2000 MOEDAS PARA COMPRAR.";
				}
			}
			if(PlayerPrefs.GetInt("perComprado"+8)==1){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "SO FAST THAT LAST NIGHT HE TURNED OFF THE BEDROOM LIGHTS AND WAS IN BED BEFORE DARK.";
				}else
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "TÃO RÁPIDO QUE ONTEM À NOITE DESLIGOU AS LUZES DO QUARTO E ESTAVA NA CAMA ANTES DE FICAR ESCURO.";
				}
			}
			moeda.value = 0;
			speed.value = 2;
			atack.value = 0;
			vida.value = 0;
		}

		// Character 9 costs 1000 coins and gets coin level 2.
		if (Camera.main.GetComponent<MenuScript> ().GetSelecaoPer () == 9) {
			if(PlayerPrefs.GetInt("perComprado"+9)==0){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "NEED 1000 COINS TO BUY.";
				}else
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "PRECISA DE 1000 MOEDAS PARA COMPRAR.";
				}
			}
			if(PlayerPrefs.GetInt("perComprado"+9)==1){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "SUIT, LEATHER SHOE AND BRIEFCASE WITH MONEY. ONLY THE NECESSARY.";
				}else
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "TERNO, SAPATO DE COURO E MALETA COM DINHEIRO. SÓ O NECESSÁRIO.";
				}
			}
			moeda.value = 2;
			speed.value = 0;
			atack.value = 0;
			vida.value = 0;
		}

		// From here the two language checks are separate ifs rather than else-if. Lingua holds one
		// value, so at most one of them runs.
		if (Camera.main.GetComponent<MenuScript>().GetSelecaoPer() == 10) {
			if(PlayerPrefs.GetInt("perComprado"+10)==0){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "NEED 2500 COINS TO BUY.";
				}
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "PRECISA DE 2500 MOEDAS PARA COMPRAR.";
				}
			}
			if(PlayerPrefs.GetInt("perComprado"+10)==1){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "A SPY WHO FOUGHT FOR HIS COUNTRY. FAST TO ATTACK AND ALWAYS ACCOMPANIED BY YOUR EQUIPMENT.";
				}
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "UM ESPIÃO QUE LUTOU POR SEU PAÍS. RÁPIDO AO DAR O BOTE E SEMPRE ACOMPANHADO DE SEUS EQUIPAMENTOS.";
				}
			}
            // Character 10 costs 2500 coins, with coin 1 and speed 2.
            moeda.value = 1;
            speed.value = 2;
            atack.value = 0;
            vida.value = 0;
		}

		// Character 11 costs 4000 coins and is the first to raise the life bar.
		if (Camera.main.GetComponent<MenuScript>().GetSelecaoPer() == 11) {
			if(PlayerPrefs.GetInt("perComprado"+11)==0){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "NEED 4000 COINS TO BUY.";
				}
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "PRECISA DE 4000 MOEDAS PARA COMPRAR.";
				}
			}
			if(PlayerPrefs.GetInt("perComprado"+11)==1){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "HE IS SO... CUTE! A RAINBOW UNICORN! YOU CAN TRY TO DO AWAY WITH IT, BUT IT ALWAYS COMES BACK!";
				}
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "ELE É TÃO... FOFO! UM UNICÓRNIO ARCO-ÍRIS! PODE TENTAR ACABAR COM ELE, MAS ELE SEMPRE VOLTA!";
				}
			}
			moeda.value = 0;
			speed.value = 0;
			atack.value = 0;
			vida.value = 1;
		}

		// Character 12 is the most expensive so far at 7500 coins and sets all four bars to 1.
		if (Camera.main.GetComponent<MenuScript>().GetSelecaoPer() == 12) {
			if(PlayerPrefs.GetInt("perComprado"+12)==0){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "NEED 7500 COINS TO BUY.";
				}
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "PRECISA DE 7500 MOEDAS PARA COMPRAR.";
				}
			}
			if(PlayerPrefs.GetInt("perComprado"+12)==1){
				if (PlayerPrefs.GetInt ("Lingua") == 0) {
					textoPersonagem.text = "ALL YOUR SKILLS ARE USED FOR JUSTICE. EVEN WITHOUT HIS SPECIAL ATTIRE, SHE WILL NOT LET EVIL PREVAIL.";
				}
				if (PlayerPrefs.GetInt ("Lingua") == 1) {
					textoPersonagem.text = "TODAS SUAS HABILIDADES SÃO UTILIZADAS PARA JUSTIÇA. MESMO SEM SEU TRAJE ESPECIAL, NÃO DEIXARÁ O MAL VENCER.";
				}
			}
			moeda.value = 1;
			speed.value = 1;
			atack.value = 1;
			vida.value = 1;
		}

        // Character 13 costs 4000 coins, with speed 2 and attack 1.
        if (Camera.main.GetComponent<MenuScript>().GetSelecaoPer() == 13) {
            if (PlayerPrefs.GetInt("perComprado" + 13) == 0) {
                if (PlayerPrefs.GetInt("Lingua") == 0) {
                    textoPersonagem.text = "NEED 4000 COINS TO BUY.";
                }
                if (PlayerPrefs.GetInt("Lingua") == 1) {
                    textoPersonagem.text = "PRECISA DE 4000 MOEDAS PARA COMPRAR.";
                }
            }
            if (PlayerPrefs.GetInt("perComprado" + 13) == 1) {
                if (PlayerPrefs.GetInt("Lingua") == 0) {
                    textoPersonagem.text = "RED HAT, ONE LEG AND FAST AS A TORNADO, NO DOUBT IT'S HIM!";
                }
                if (PlayerPrefs.GetInt("Lingua") == 1) {
                    textoPersonagem.text = "GORRO VERMELHO, APENAS UMA PERNA E RÁPIDO COMO UM TORNADO, SEM DÚVIDAS É ELE!";
                }
            }
            moeda.value = 0;
            speed.value = 2;
            atack.value = 1;
            vida.value = 0;
        }

        // Character 14 costs 8000 coins, with speed 2, attack 1 and life 1.
        if (Camera.main.GetComponent<MenuScript>().GetSelecaoPer() == 14) {
            if (PlayerPrefs.GetInt("perComprado" + 14) == 0) {
                if (PlayerPrefs.GetInt("Lingua") == 0) {
                    textoPersonagem.text = "NEED 8000 COINS TO BUY.";
                }
                if (PlayerPrefs.GetInt("Lingua") == 1) {
                    textoPersonagem.text = "PRECISA DE 8000 MOEDAS PARA COMPRAR.";
                }
            }
            if (PlayerPrefs.GetInt("perComprado" + 14) == 1) {
                if (PlayerPrefs.GetInt("Lingua") == 0) {
                    textoPersonagem.text = "A NINJA FROM HELL, READY TO BREAK UP ANYONE WHO CROSSES HIS PATH.";
                }
                if (PlayerPrefs.GetInt("Lingua") == 1) {
                    textoPersonagem.text = "UM NINJA VINDO DO INFERNO, PRONTO PARA ACABAR COM QUEM CRUZAR SEU CAMINHO.";
                }
            }
            moeda.value = 0;
            speed.value = 2;
            atack.value = 1;
            vida.value = 1;
        }

        // Character 15 costs 5000 coins, with speed 1 and life 1.
        if (Camera.main.GetComponent<MenuScript>().GetSelecaoPer() == 15) {
            if (PlayerPrefs.GetInt("perComprado" + 15) == 0) {
                if (PlayerPrefs.GetInt("Lingua") == 0) {
                    textoPersonagem.text = "NEED 5000 COINS TO BUY.";
                }
                if (PlayerPrefs.GetInt("Lingua") == 1) {
                    textoPersonagem.text = "PRECISA DE 5000 MOEDAS PARA COMPRAR.";
                }
            }
            if (PlayerPrefs.GetInt("perComprado" + 15) == 1) {
                if (PlayerPrefs.GetInt("Lingua") == 0) {
                    textoPersonagem.text = "NO MATTER HOW MANY ENEMIES, HE ALWAYS COMES BACK IN THE NEXT MOVIE.";
                }
                if (PlayerPrefs.GetInt("Lingua") == 1) {
                    textoPersonagem.text = "NÃO IMPORTA QUANTOS INIMIGOS, ELE SEMPRE VOLTA NO PROXIMO FILME.";
                }
            }
            moeda.value = 0;
            speed.value = 1;
            atack.value = 0;
            vida.value = 1;
        }

        // The last entry of imagensEscolhaPersonagem is a placeholder. This check runs last, so if
        // that index matches one of the numbers above, its text and zero sliders overwrite what
        // the earlier block set. With 17 images, index 16 is matched only here.
        if (Camera.main.GetComponent<MenuScript> ().GetSelecaoPer () == Camera.main.GetComponent<MenuScript> ().imagensEscolhaPersonagem.Length-1) {
			if (PlayerPrefs.GetInt ("Lingua") == 0) {
				textoPersonagem.text = "COMING SOON!";
			}else
			if (PlayerPrefs.GetInt ("Lingua") == 1) {
				textoPersonagem.text = "EM BREVE!";
			}
			// Placeholder entries show empty stat bars.
			moeda.value = 0;
			speed.value = 0;
			atack.value = 0;
			vida.value = 0;
		}
	}
}
