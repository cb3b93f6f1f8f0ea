using System.Xml.Serialization;
using ELVATEC.Data;
using ELVATEC.Base.Interfaces;
using PostSharp;
using PostSharp.Extensibility;
using PostSharp.Aspects;

namespace ELVATEC.BL.UserOptionsConfig
{
    /// <summary>
    /// Контейнер опций
    /// </summary>
    public partial class UserOptions : IUserOptions
    {
        #region Account Settings
            /// <summary>
            /// Показ закладки учетки для опций
            /// </summary>
            public int AccViewTabDoOptio
            {
                // Int options are stored as text: int.Parse throws on empty or non-numeric stored
                // values instead of returning a default. All these accessors need Load to have
                // filled the option dictionary; Create does not fill it.
                get { return GetIntOptionValue12(); }
                set { SetIntOptionValue12(value); }
            }


            /// <summary>
            /// Кнопки учетки только с изображениями
            /// </summary>
            public int AccButOnlyImages
            {
                get { return GetIntOptionValue13(); }
                set { SetIntOptionValue13(value); }
            }


            /// <summary>
            /// Сворачивание и показ панелей Отправить, Входящие, Открытие файла, Вывод на печать, Сохранить, Заголовок, Экспорт
            /// </summary>
            public int AccShowSend
            {
                // Each panel toggle maps to its own numbered accessor pair, 14 to 20, and each
                // pair's getter and setter must name the same option type.
                get { return GetIntOptionValue14(); }
                set { SetIntOptionValue14(value); }
            }
            public int AccShowToInbox
            {
                get { return GetIntOptionValue15(); }
                set { SetIntOptionValue15(value); }
            }
            public int AccShowOpen
            {
                get { return GetIntOptionValue16(); }
                set { SetIntOptionValue16(value); }
            }
            public int AccShowPrint
            {
                get { return GetIntOptionValue17(); }
                set { SetIntOptionValue17(value); }
            }
            public int AccShowDownload
            {
                get { return GetIntOptionValue18(); }
                set { SetIntOptionValue18(value); }
            }
            public int AccShowHeader
            {
                get { return GetIntOptionValue19(); }
                set { SetIntOptionValue19(value); }
            }
            public int AccShowExport
            {
                get { return GetIntOptionValue20(); }
                set { SetIntOptionValue20(value); }
            }

            /// <summary>
            /// Формат вложения
            /// </summary>
            public string AccAttachmentFormat
            {
                // Returned as stored, without parsing or validation.
                get { return GetStringOptionValue21(); }
                set { SetStringOptionValue21(value); }
            }


            /// <summary>
            /// Поиск только по целому слову
            /// </summary>
            public int AccEntireWordSearch
            {
                get { return GetIntOptionValue22(); }
                set { SetIntOptionValue22(value); }
            }
        #endregion



        /// <summary>
        /// Хранение ширины колонок поиска
        /// </summary>
        public string SearchColsWidth
        {
            // Kept as a single string; the layout of the widths inside it is not checked here.
            get { return GetStringOptionValue23(); }
            set { SetStringOptionValue23(value); }
        }


        /// <summary>
        /// Количество отображаемых часто использованных слов
        /// </summary>
        public int MostUsedWordsNum
        {
            // Only stored and parsed; there is no range check, so zero or negative counts pass
            // through.
            get { return GetIntOptionValue24(); }
            set { SetIntOptionValue24(value); }
        }


        /// <summary>
        /// Показ окна предварительноый просмотр сообщений
        /// </summary>
        public int ShowMessagePreview
        {
            get { return GetIntOptionValue25(); }
            set { SetIntOptionValue25(value); }
        }


        /// <summary>
        /// Разбиение экспорта большого кол-ва писем
        /// </summary>
        public int EnableExportSplit
        {
            // Unlike the options with SW_ and MOP_ keys, these properties carry no FieldOption
            // attribute.
            get { return GetIntOptionValue26(); }
            set { SetIntOptionValue26(value); }
        }


    }
}
