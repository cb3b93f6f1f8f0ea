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
                get;
                set;
            }


            /// <summary>
            /// Кнопки учетки только с изображениями
            /// </summary>
            public int AccButOnlyImages
            {
                get;
                set;
            }


            /// <summary>
            /// Сворачивание и показ панелей Отправить, Входящие, Открытие файла, Вывод на печать, Сохранить, Заголовок, Экспорт
            /// </summary>
            public int AccShowSend
            {
                get;
                set;
            }
            public int AccShowToInbox
            {
                get;
                set;
            }
            public int AccShowOpen
            {
                get;
                set;
            }
            public int AccShowPrint
            {
                get;
                set;
            }
            public int AccShowDownload
            {
                get;
                set;
            }
            public int AccShowHeader
            {
                get;
                set;
            }
            public int AccShowExport
            {
                get;
                set;
            }

            /// <summary>
            /// Формат вложения
            /// </summary>
            public string AccAttachmentFormat
            {
                get;
                set;
            }


            /// <summary>
            /// Поиск только по целому слову
            /// </summary>
            public int AccEntireWordSearch
            {
                get;
                set;
            }
        #endregion



        /// <summary>
        /// Хранение ширины колонок поиска
        /// </summary>
        public string SearchColsWidth
        {
            get;
            set;
        }


        /// <summary>
        /// Количество отображаемых часто использованных слов
        /// </summary>
        public int MostUsedWordsNum
        {
            get;
            set;
        }


        /// <summary>
        /// Показ окна предварительноый просмотр сообщений
        /// </summary>
        public int ShowMessagePreview
        {
            get;
            set;
        }


        /// <summary>
        /// Разбиение экспорта большого кол-ва писем
        /// </summary>
        public int EnableExportSplit
        {
            get;
            set;
        }


    }
}
