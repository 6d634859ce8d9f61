// Macro B expression grammar, walked by ExpressionVisitor (rules file, expression, simpleoperation,
// term, function, parameters, operator, number, decim, constant).
//
// MacroBLexer.cs and MacroBParser.cs beside this file are generated from it and committed; the
// visitor and listener interfaces in src/ are kept as they are. To regenerate (ANTLR tool 4.8, the
// version of the Antlr4.Runtime.Standard 4.8.0 package the project uses):
//   java -jar antlr-4.8-complete.jar -Dlanguage=CSharp -visitor -listener -o out MacroB.g4
// (the jar ships in the npm package antlr4-tool 1.1.1, under dist/bin: `npm pack antlr4-tool@1.1.1`)
// then copy only out/MacroBLexer.cs and out/MacroBParser.cs here. (-visitor and -listener are needed
// for the Accept/EnterRule/ExitRule methods of the contexts; the interfaces it writes beside them
// are already in src/.)
grammar MacroB;

file
  : expression EOF
  ;

expression
  : simpleoperation
  ;

// Precedence from the top: brackets ( ) or [ ] and sign, '^', '*' '/', '+' '-', then the word operators.
simpleoperation
  : '(' simpleoperation ')'
  | '[' simpleoperation ']'
  | ('+' | '-') simpleoperation
  | <assoc=right> simpleoperation '^' simpleoperation
  | simpleoperation ('*' | '/') simpleoperation
  | simpleoperation ('+' | '-') simpleoperation
  | simpleoperation operator simpleoperation
  | term
  ;

term
  : function
  | number
  | decim
  | constant
  ;

function
  : FUNCTIONNAME '(' parameters ')'
  | FUNCTIONNAME '[' parameters ']'
  ;

parameters
  : simpleoperation
  | simpleoperation ',' parameters
  ;

operator
  : EQ
  | NE
  | GT
  | GE
  | LT
  | LE
  | AND
  | OR
  | XOR
  ;

number
  : INTEGER
  ;

decim
  : DECIMAL
  ;

constant
  : PI
  | E
  ;

EQ  : [eE] [qQ] ;
NE  : [nN] [eE] ;
GT  : [gG] [tT] ;
GE  : [gG] [eE] ;
LT  : [lL] [tT] ;
LE  : [lL] [eE] ;
AND : [aA] [nN] [dD] ;
OR  : [oO] [rR] ;
XOR : [xX] [oO] [rR] ;
PI  : [pP] [iI] ;
E   : [eE] ;

FUNCTIONNAME
  : [a-zA-Z] [a-zA-Z0-9]*
  ;

DECIMAL
  : [0-9]+ '.' [0-9]*
  | '.' [0-9]+
  ;

INTEGER
  : [0-9]+
  ;

WS
  : [ \t\r\n]+ -> skip
  ;
