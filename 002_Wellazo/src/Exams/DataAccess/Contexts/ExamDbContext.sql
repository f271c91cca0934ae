-- 题库的表结构（SQLite），与 ExamDbContext 的映射一致：表名即类名，外键列为“导航属性名_Id”。
-- Guid 列以文本存放（连接串 BinaryGUID=False），声明的列类型决定读出的 .NET 类型。
CREATE TABLE IF NOT EXISTS Subject (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Name text,
    OldCode text,
    Root_Id uniqueidentifier REFERENCES Knowledge (Id)
);
CREATE TABLE IF NOT EXISTS Knowledge (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Name text,
    SourceCode text,
    Parent_Id uniqueidentifier REFERENCES Knowledge (Id)
);
CREATE TABLE IF NOT EXISTS QuestionType (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Name text,
    No int NOT NULL,
    OldCode text,
    IsOperationType bit NOT NULL,
    ExamStartButtomText text,
    ExeFileName text,
    DifferentBySubjet bit NOT NULL,
    Difficulty int NOT NULL,
    "Order" int NOT NULL
);
CREATE TABLE IF NOT EXISTS KnowledgeQuestionCount (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    ExciseCount int NOT NULL,
    ErrorCount int NOT NULL,
    Knowledge_Id uniqueidentifier NOT NULL REFERENCES Knowledge (Id),
    QuestionType_Id uniqueidentifier REFERENCES QuestionType (Id)
);
CREATE TABLE IF NOT EXISTS Question (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Title text,
    UseHtml bit NOT NULL,
    Answer text,
    Analyse text,
    Keyword text,
    SourceNo text,
    SourceAttach blob,
    AnswerAttach blob,
    QuestionNo int NOT NULL,
    SetQuestioNo int NOT NULL,
    DefaultSetNo int NOT NULL,
    Flag int NOT NULL,
    Score decimal NOT NULL,
    GradeScore decimal NOT NULL,
    ExamScore int NOT NULL,
    ErrorMessage text,
    StudentAnswer text,
    IsDone bit NOT NULL,
    ExtractionTimes int NOT NULL,
    ErrorTimes int NOT NULL,
    Collected bit NOT NULL,
    Note text,
    Subject_Id uniqueidentifier REFERENCES Subject (Id),
    QuestionType_Id uniqueidentifier REFERENCES QuestionType (Id),
    Knowledge_Id uniqueidentifier REFERENCES Knowledge (Id)
);
CREATE TABLE IF NOT EXISTS PaperSolution (
    Id int NOT NULL PRIMARY KEY,
    Name text,
    SubjectCode text,
    ExamTimeSpan int NOT NULL
);
CREATE TABLE IF NOT EXISTS SolutionQuestionType (
    Id int NOT NULL PRIMARY KEY,
    "Order" int NOT NULL,
    Count int NOT NULL,
    Score single NOT NULL,
    TotalCount int NOT NULL,
    Subject_Id uniqueidentifier REFERENCES Subject (Id),
    QuestionType_Id uniqueidentifier REFERENCES QuestionType (Id),
    PaperSolution_Id int REFERENCES PaperSolution (Id)
);
CREATE TABLE IF NOT EXISTS SetInfo (
    Id int NOT NULL PRIMARY KEY,
    No int,
    Question_Id uniqueidentifier REFERENCES Question (Id)
);
CREATE TABLE IF NOT EXISTS ExamHistory (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    VirtualExam bit NOT NULL,
    SetNo int NOT NULL,
    LastScore int NOT NULL,
    TotalScore int NOT NULL,
    ExamTimes int NOT NULL,
    LastExamTime datetime NOT NULL
);
CREATE TABLE IF NOT EXISTS Version (
    Id int NOT NULL PRIMARY KEY
);
