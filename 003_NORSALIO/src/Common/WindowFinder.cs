using System;
using System.Text;
using NORSALIO.Platform;
using log4net;
 
namespace NORSALIO.Common {
    /// <summary>
    /// При поиске окна страхуемся от ситуации с несколькими наблюдаемыми окнами, которые ищем по части заголовка.
    /// Пример такой ситуации в тестах GuiTasksTest, где есть окна Thru и Thru Server Console.Administration, плюс
    /// могут остаться окна MsgBoxes от предыдущих тестов.
    /// Код пытается надежно найти нужное окно, и не расчитывает на то, что если заголовок окна <i>начинается</i>
    /// с заголовка окна, то сработает первым. В виндах все так, но информация в .Net не полная, и порядок Z поиска
    /// по умолчанию с точки зрения .Net - не определен.
    /// Если нашли окно с подходящим заголовком, но при этом есть checker, запускаем его для окончательной проверки.
    /// </summary>
    public class WindowFinder {
        static ILog log = LogManager.GetLogger( typeof( WindowFinder ) );

        private string caption;
        private string className;

        private CheckWindowDelegate checker;

        private nint result = IntPtr.Zero;

        public WindowFinder( string caption, string className ) {
            this.caption = caption;
            this.className = className;
        }

        public nint FindWindow() {
            return this.FindWindow( null );
        }

        /// <summary>
        /// ищет окно
        /// </summary>
        /// <returns>handle окна либо IntPtr.Zero если не найдено</returns>
        public nint FindWindow( CheckWindowDelegate checker ) {
            // Reset before every search so a handle from an earlier call is never returned when
            // nothing matches.
            result = IntPtr.Zero;
            this.checker = checker;
            log.Debug( "Looking for windows by title" );

            // EnumWindows calls FindWindowProc once per top-level window until the callback
            // returns false, so result is set inside the callback.
            Win32.EnumWindows( FindWindowProc, 0 );
            return result;
        }


        /// <summary>
        /// колбэк-процедура поиска
        /// проверяет, что заголовок окна и заданный заголовок содержат один другой,
        /// а имя класса окна содержит заданное имя класса.
        /// Если задан checker, он выполняет окончательную проверку.
        /// Завершение поиска определяется самой функцией указанием нужного значения в результате.
        /// </summary>
        /// <returns>результат обхода - false - окно найдено, закончили, true - продолжить обход</returns>
        private bool FindWindowProc( int hWnd, int lParam ) {
            // Titles and class names longer than the 1000-character buffer are cut short before
            // matching.
            StringBuilder sbCap = new StringBuilder( 1000 );
            Win32.GetWindowText( hWnd, sbCap, 1000 );
            string actCap = sbCap.ToString();
            log.DebugFormat( "Checking {0}", actCap );

            StringBuilder sbCN = new StringBuilder( 1000 );
            Win32.GetClassName( (IntPtr)hWnd, sbCN, 1000 );
            string actCN = sbCN.ToString();
            log.DebugFormat( "Found window with title {0} and class name {1}", actCap, actCN );

            // Untitled windows are skipped. Otherwise an empty title would be contained in every
            // caption and would match the reverse check.
            if( actCap != null && actCap != "" &&
                ( actCap.Trim().IndexOf( caption ) >= 0 || caption.Trim().IndexOf( actCap.Trim() ) >= 0 ) ) {
                if( actCN.Trim().IndexOf( className ) >= 0 ) {
                    if( checker != null ) {
                        log.DebugFormat( "actCap:{0}, actCN:{1}, cap:{2}, CN:{3}",
                            actCap, actCN, caption, className );
                    }
                    // With no checker, the first window whose title and class match is taken.
                    bool check = ( checker == null ) ? true : checker( new IntPtr( hWnd ) );
                    log.DebugFormat( "Checker returned {0}", check );
                    if( check ) {
                        result = new IntPtr( hWnd );
                        // Returning false stops the enumeration, so the result stays at the first
                        // accepted window.
                        return false;
                    }
                }
            }
            return true;
        }


    }
}
