/*
 * Shows a native quit-confirmation dialog and handles the answer. f_Init must run first, because
 * it stores the instance in the static mc_this that f_ShowDialogAppQuit uses; calling that earlier
 * throws a null reference. The dialog text is picked by system language and sent to a Java class.
 * f_OnResultPopUps takes the answer as a numeric string: "0" quits, any other number logs a
 * decline. m_isAppQuitFalse is reset each time a dialog is sent and set after a decline.
 */
namespace SyvaDor{
    using UnityEngine;
    
    
    public class C_PopUps : MonoBehaviour
    {

            // Lodal.
        private static C_PopUps mc_this;

            // Default
        private bool m_isAppQuitFalse = false;


            // ShowPopup_OffGame.
        public void f_Init(){
            mc_this = this;

        }

            // Question ExitApp.
        public static void f_ShowDialogAppQuit(){
            
            string title = "Exit the game.";
            string mess = "Are you sure you want to quit ?";
            string butIsYes = "Go out";
            string butIsNo = "Continue";


            // English is the default; Russian, Portuguese and Spanish replace all four strings.
            if (Application.systemLanguage == SystemLanguage.Russian)
            {
                title = "Выйти с игры.";
                mess = "Вы увереные что хотите выйти ?";
                butIsYes = "Выйти";
                butIsNo = "Продолжить";
            }
            else if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                title = "Sair do jogo.";
                mess = "Você tem certeza que quer sair ?";
                butIsYes = "Saia";
                butIsNo = "Continuar";
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                title = "Salir del juego.";
                mess = "Seguro que quieres salir ?";
                butIsYes = "Fuera";
                butIsNo = "Continuar";
            }
            
            mc_this.f_SendJava(title, mess, butIsYes, butIsNo);

        }

            // Sent PopUps.
        public void f_SendJava(string _title, string _mess, string _butOk, string _butNo)
        {
            m_isAppQuitFalse = false;
            new AndroidJavaClass("com.syvador.plugin.C_Popups").CallStatic("fShowDialog", _title, _mess, _butOk, _butNo);
        }

            // Result By Popup
        private void f_OnResultPopUps(string _answer){

            // "0" means the player confirmed; a non-numeric answer makes int.Parse throw.
            if (int.Parse(_answer) == 0){
				
                // The "True" event is skipped if a decline was already handled since the dialog
                // was sent.
                if (!m_isAppQuitFalse){
					
					//**** Analitics ***** 
					C_GoogleAnalitics.f_Event("AppQuit","True", "0");
				}
				
                C_ManagerDradetec.f_QuitExit();
            }
            else {

				//**** Analitics ***** 
				C_GoogleAnalitics.f_Event("AppQuit","False");
				
                // The first decline after a dialog schedules a delayed event by method name, 8
                // seconds later.
                if (!m_isAppQuitFalse) { Invoke("f_SendEvent_AppQuit_8", 8f); }
                m_isAppQuitFalse = true;
                

            }
        }

        // Timer
        void f_SendEvent_AppQuit_8() {
            // The "+8" label marks this as the event sent 8 seconds after a decline.
            C_GoogleAnalitics.f_Event("AppQuit", "True", "+8");
        }
           
        
    }
}
