-- ELVATEC seed: only the rows the program needs to start and run its jobs. Load after schema.sql.
-- Keys of system configuration rows are the ELVATEC.Base.Enums.SysConfigTypes values; menu keys are the values of
-- ELVATEC.Base.Enums.MenuIDS / ModuleId and ELVATEC.Base.Menu.

-- System configuration (SystemConfigRepository / SystemConfigVarValue / SysCfg* classes). Integer settings carry
-- cfg_type 'integer' (BaseSystemConfig reads an integer only from such a row). Empty paths mean "the install folder".
INSERT INTO sys_config (cfg_id, cfg_name, cfg_default_value, cfg_value, cfg_description, cfg_type) VALUES
(1, 'AppStatus', '0', '0', 'Applicazione disponibile (0) o non disponibile (altro valore)', 'integer'),
(15, 'NewActivitiesCheckInterval', '60', '60', 'Intervallo in secondi per il controllo delle nuove attività', 'integer'),
(16, 'PopupReminderTimeout', '10', '10', 'Durata in secondi del messaggio nuove attività', 'integer'),
(20, 'SmtpServer', 'localhost', 'localhost', 'Server SMTP', 'string'),
(21, 'SmtpPort', '25', '25', 'Porta del server SMTP', 'integer'),
(22, 'SmtpLogin', '', 'elvatec@localhost', 'Login e indirizzo mittente SMTP', 'string'),
(23, 'SmtpPassword', '', '', 'Password SMTP (cifrata)', 'string'),
(24, 'SmtpConnectionType', '0', '0', 'Tipo di connessione SMTP (0 in chiaro, 1 TLS se disponibile, 2 TLS, 3 SSL)', 'integer'),
(25, 'MailSubjectPrefix', '[ELVATEC]', '[ELVATEC]', 'Prefisso dell''oggetto delle mail', 'string'),
(30, 'SysCfgSessionsTimeout', '1800', '1800', 'Durata della sessione in secondi', 'integer'),
(31, 'SysCfgNumConcurrentLogins', '0', '0', 'Numero di login contemporanei (0 = nessun limite)', 'integer'),
(32, 'SqlexecTimeout', '300', '300', 'Timeout dei comandi SQL in secondi', 'integer'),
(33, 'SQL_ExecuteLongTime', '600', '600', 'Timeout dei comandi SQL lunghi in secondi', 'integer'),
(34, 'EntitySQLCommandTimeout', '300', '300', 'Timeout dei comandi Entity SQL in secondi', 'integer'),
(40, 'PATH_FILES_AREA', '', '', 'Percorso dell''area file (vuoto = cartella di installazione)', 'string'),
(41, 'ELENCO_MODELLI', '', '', 'Percorso dei modelli (vuoto = cartella di installazione)', 'string'),
(53, 'DatabaseType', '4', '4', 'Tipo di database', 'integer'),
(54, 'DATABASE_STATUS', '0', '0', 'Ambiente di test (1): solo gli amministratori accedono', 'integer'),
(9000, 'Proc_Name', 'ELVATEC', 'ELVATEC', 'Nome dell''applicazione', 'string');

-- Application functionalities (sp_capabilities): saf_type = the right needed (0 every user, 1 system administrator,
-- 2 user manager, 3 function manager, 4 holder of a function).
INSERT INTO sys_app_functionalities (saf_key, saf_description, saf_type) VALUES
(10, 'Amministrazione del sistema', 1),
(20, 'Gestione utenti', 2),
(30, 'Gestione funzioni', 3),
(40, 'Gestione Contenuti', 1);

-- Left menu (MenuItems / NavMenuGenerator). smi_type 1 = entry (smi_target = module class), 2 = custom menu creator
-- named in smi_value; smi_parent_id 0 = root; smi_saf_id 0 = no capability check.
INSERT INTO sys_menu_items (smi_key, smi_description, smi_type, smi_value, smi_parent_id, smi_level, smi_order, smi_target, smi_icon, smi_saf_id) VALUES
(10, 'Attività pendenti', 1, 'Attività pendenti', 0, 1, 10, 'ELVATEC.Modules.ToDoList', NULL, 0),
(11, 'Nuovo alert', 1, 'Nuovo alert', 0, 1, 20, 'ELVATEC.Modules.AlertManager', NULL, 0),
(12, 'Diario', 1, 'Diario', 0, 1, 30, 'ELVATEC.Modules.Diary', NULL, 0),
(30, 'Modelli', 1, 'Modelli', 0, 1, 40, 'ELVATEC.Modules.FilesManager', NULL, 0),
(31, 'Piano di protezione civile', 1, 'Piano di protezione civile', 0, 1, 50, 'ELVATEC.Modules.FilesManager', NULL, 0),
(20, 'SIICAT', 1, 'SIICAT', 0, 1, 60, NULL, NULL, 10),
(21, 'Configurazione CU', 1, 'Configurazione CU', 20, 2, 10, 'ELVATEC.Modules.ConfigurationSiicatInterfacing', NULL, 10),
(40, 'Il mio account', 1, 'Il mio account', 0, 1, 70, NULL, NULL, 0),
(52, 'Dati personali', 1, 'Dati personali', 40, 2, 10, 'ELVATEC.Modules.MyAccountGeneral', NULL, 0),
(42, 'Opzioni', 1, 'Opzioni', 40, 2, 20, 'ELVATEC.Modules.MyAccountOptions', NULL, 0),
(50, 'Amministrazione', 1, 'Amministrazione', 0, 1, 80, NULL, NULL, 0),
(51, 'Utenti', 1, 'Utenti', 50, 2, 10, 'ELVATEC.Modules.ConfigurationUsersManagement', NULL, 20),
(53, 'Utenti e funzioni', 1, 'Utenti e funzioni', 50, 2, 20, 'ELVATEC.Modules.ConfigurationUsersFunctions', NULL, 30),
(54, 'Report utenti', 1, 'Report utenti', 50, 2, 30, 'ELVATEC.Modules.ReportUsers', NULL, 20),
(55, 'Report funzioni', 1, 'Report funzioni', 50, 2, 40, 'ELVATEC.Modules.ReportFunctions', NULL, 30),
(56, 'Server di posta', 1, 'Server di posta', 50, 2, 50, 'ELVATEC.Modules.ConfigurationMailServer', NULL, 10),
(60, 'Sistema', 1, 'Sistema', 0, 1, 90, NULL, NULL, 0),
(61, 'Informazioni, uscita', 2, 'ELVATEC.Web.MenuGenerators.BarMenuGenerator', 60, 2, 10, NULL, NULL, 0);

-- Diary row types: every code the program writes. sdr_send_mail = 1 where Diary.WriteDiaryLog has a mail branch.
INSERT INTO sys_diary_rowtypes (sdr_key, sdr_name, sdr_send_mail, sdr_send_sms) VALUES
(100, 'Notifica e-mail inviata', 0, 0),
(1000, 'Nuovo evento di protezione civile', 0, 0),
(1010, 'Evento di protezione civile modificato', 0, 0),
(2000, 'Nuovo alert', 1, 0),
(2010, 'Alert assegnato a un evento', 0, 0),
(2020, 'Alert modificato', 0, 0),
(2030, 'Alert preso in carico', 0, 0),
(2040, 'Alert chiuso', 0, 0),
(3000, 'Nuova azione assegnata', 1, 0),
(3010, 'Azione riaperta', 0, 0),
(3020, 'Azione eseguita', 0, 0),
(3030, 'Azione presa in carico', 0, 0),
(3040, 'Azione chiusa', 0, 0),
(4000, 'Assegnazione utenti e funzioni', 0, 0),
(4010, 'Avviso griglia utenti e funzioni', 0, 0),
(4020, 'Funzioni senza operatori', 1, 0),
(5000, 'Nuovo utente', 0, 0),
(5010, 'Utente modificato', 0, 0),
(5020, 'Utente eliminato', 0, 0),
(6000, 'Configurazione server di posta', 0, 0),
(7000, 'Nuova cartella', 0, 0),
(7010, 'Cartella modificata', 0, 0),
(7020, 'Cartella eliminata', 0, 0),
(7030, 'Nuovo file', 0, 0),
(7040, 'File modificato', 0, 0),
(7050, 'File caricato', 0, 0),
(7060, 'File scaricato', 0, 0),
(7070, 'File eliminato', 0, 0),
(8000, 'Comando pannello PMV', 0, 0),
(20000, 'Accesso', 0, 0),
(20010, 'Uscita', 0, 0),
(20020, 'Accesso non riuscito', 0, 0),
(20030, 'Sessione scaduta', 0, 0);

-- Combo items: 1 = alert media, 2 = event types, 3 = event subtypes (sci_parent_id = the type).
INSERT INTO sys_combo_items (sci_key, sci_combo_id, sci_item, sci_parent_id, sci_order) VALUES
(1, 1, 'Telefono', NULL, 1), (2, 1, 'E-mail', NULL, 2), (3, 1, 'Fax', NULL, 3), (4, 1, 'Radio', NULL, 4),
(5, 1, 'Di persona', NULL, 5), (6, 1, 'PEC (protocollo)', NULL, 6), (8, 1, 'Altro', NULL, 7),
(10, 2, 'Idrogeologico', NULL, 1), (11, 2, 'Incendio', NULL, 2), (12, 2, 'Sismico', NULL, 3),
(13, 2, 'Meteorologico', NULL, 4), (14, 2, 'Altro', NULL, 5),
(20, 3, 'Alluvione', 10, 1), (21, 3, 'Frana', 10, 2), (22, 3, 'Esondazione', 10, 3),
(23, 3, 'Incendio boschivo', 11, 1), (24, 3, 'Incendio urbano', 11, 2),
(25, 3, 'Terremoto', 12, 1),
(26, 3, 'Neve e ghiaccio', 13, 1), (27, 3, 'Vento forte', 13, 2),
(28, 3, 'Altro', 14, 1);

-- Operations functions of the municipal civil-protection plan (Metodo Augustus): seven, keys 1..7, as
-- ConfigurationUsersFunctions assumes (its grid's fixed cell indexes 9-12 and its colF1..colFN loop).
INSERT INTO sys_ppc_functions (spf_key, spf_name, spf_short_name, spf_augustus_name) VALUES
(1, 'Tecnica e pianificazione', 'F1', 'Funzione 1'),
(2, 'Sanità, assistenza sociale e veterinaria', 'F2', 'Funzione 2'),
(3, 'Volontariato', 'F3', 'Funzione 3'),
(4, 'Materiali e mezzi', 'F4', 'Funzione 4'),
(5, 'Servizi essenziali e attività scolastica', 'F5', 'Funzione 5'),
(6, 'Censimento danni a persone e cose', 'F6', 'Funzione 6'),
(7, 'Strutture operative locali e viabilità', 'F7', 'Funzione 7');

-- User option types (OptionTypes values; UserOptions reads each user's t_options row or this default).
INSERT INTO sys_option_types (sot_key, sot_name, sot_type, sot_defval) VALUES
(1, 'ACCOUNTING_NUM_ITEM_TO_DISPLAY', 'integer', '20'),
(2, 'MSG_MULTIPART_FORMAT', 'string', 'html'),
(3, 'SHOW_PREV_PANE_HEADER', 'integer', '1'),
(4, 'LOCAL_DATE_FORMAT', 'string', 'dd/MM/yyyy'),
(5, 'ACCOUNTING_LOCAL_NUMBER_FORMAT', 'string', 'NF1'),
(6, 'LOCAL_FIRST_WEEK_DAY', 'integer', '1'),
(7, 'SEND_FULL_HEADERS', 'integer', '0'),
(8, 'SHOW_TIPS', 'integer', '0'),
(9, 'LAST_TIP', 'integer', '0'),
(10, 'VIEW_TAB_DO_GENER', 'integer', '1'),
(11, 'VIEW_TAB_DO_ADMIN', 'integer', '1'),
(12, 'ACCOUNTING_VIEW_TAB_DO_OPTIO', 'integer', '1'),
(13, 'ACCOUNTING_BUT_ONLY_IMAGES', 'integer', '0'),
(14, 'ACCOUNTING_SHOW_SEND', 'integer', '1'),
(15, 'ACCOUNTING_SHOW_TO_INBOX', 'integer', '1'),
(16, 'ACCOUNTING_SHOW_OPEN', 'integer', '1'),
(17, 'ACCOUNTING_SHOW_PRINT', 'integer', '1'),
(18, 'ACCOUNTING_SHOW_DOWNLOAD', 'integer', '1'),
(19, 'ACCOUNTING_SHOW_HEADER', 'integer', '1'),
(20, 'ACCOUNTING_SHOW_EXPORT', 'integer', '1'),
(21, 'ACCOUNTING_ATTACHMENT_FORMAT', 'string', 'pdf'),
(22, 'ACCOUNTING_ENTIRE_WORD_SEARCH', 'integer', '0'),
(23, 'SEARCH_COLS_WIDTH', 'string', ''),
(24, 'MOST_USED_WORDS_NUM', 'integer', '10'),
(25, 'SHOW_MESSAGE_PREVIEW', 'integer', '1'),
(26, 'ENABLE_EXPORT_SPLIT', 'integer', '0'),
(27, 'EXPORT_SPLIT_SIZE', 'integer', '10'),
(28, 'LOGIN_AUDITING_NUM_RESULTS', 'integer', '100'),
(29, 'OPT_BAD_MESSAGES_NUM_RESULTS', 'integer', '100');

-- The first administrator (usr_key 1). Login "admin", initial password "elvatec" (README), stored as
-- ELVATEC.Base.Helpers.PasswordHelper.GenerateSaltPW makes it: "<salt>:<PBKDF2-SHA1, 10000 rounds, 16 bytes, hex>".
INSERT INTO t_users (usr_login, usr_password, usr_firstname, usr_lastname, usr_is_present, usr_email, usr_mobile_number,
                     usr_is_sys_admin, usr_is_user_manager, usr_is_function_manager, usr_is_deleted)
VALUES ('admin', 'bc1c6f1bfc7a87a1b9505cf3e48640f7:4029ae90b285d6ed752f8691e3c78f5e', 'Amministratore', 'Sistema', 1,
        NULL, NULL, 1, 1, 1, 0);

-- Root folders of the files area (FilesManager: menu 30 Modelli -> folder 1, menu 31 Piano -> folder 2).
INSERT INTO t_files_and_folders (tff_key, tff_name, tff_type, tff_parent_id, tff_description, tff_url, tff_file_type,
                                 tff_date_last_modify, tff_modifier_id) VALUES
(1, 'Modelli', 2, 0, 'Modelli', NULL, 0, now(), 1),
(2, 'Piano di protezione civile', 2, 0, 'Piano di protezione civile', NULL, 0, now(), 1);
ALTER TABLE t_files_and_folders ALTER COLUMN tff_key RESTART WITH 3;
